/*
 * Stores per-item drawing and dimension data in MMItemDXF, keyed by ItemNCodeID. Both save methods
 * use the same update-then-insert batch: the update runs first, and the insert runs only when
 * @@rowcount shows no row matched. Both take the caller's login from args for ChangedBy and stamp
 * ChangeTime with the server clock. The delete method removes the item's rows outright.
 */
using DWPUB = CYSAREX.DWPUB;
using System.Data;
using System.Data.SqlClient;
using ZENROVIO.DALProfile;

namespace ZENROVIO.DALMSSQLWP
{
    public class DALMMItemDXF : IDALWP.IDALMMItemDXF
    {
        /// <summary>
        /// Upsert: it updates the item's row and inserts only when no row was changed. The insert
        /// stores the same values, the four Produce heights included. SessionID is not used.
        /// </summary>
        public void MMItemDXF_Save(ZENROVIO.DALProfile.DALExecuteArgs args,
                                DWPUB.BLL.t_BigID SessionID,
                                DWPUB.BLL.t_BigID ItemNCodeID,
                                DWPUB.BLL.t_Image ItemFileDxf,
                                DWPUB.BLL.t_Qty MeterialHeight,
                                DWPUB.BLL.t_Qty MeterialWidth,
                                DWPUB.BLL.t_Qty CavityWidth,
                                DWPUB.BLL.t_Bool IsNeedCutDevice,
                                DWPUB.BLL.t_Status OptimizeViewType,
                                DWPUB.BLL.t_Image PlaceImage,
                                DWPUB.BLL.t_Float ProduceAHeight,
                                DWPUB.BLL.t_Float ProduceBHeight,
                                DWPUB.BLL.t_Float ProduceCHeight,
                                DWPUB.BLL.t_Float ProduceDHeight
                                )
        {
            // The SQL names thirteen parameters, and they are added in two groups around the text.
            // Binding is by name, so their order does not matter, but each of the thirteen must be
            // in the collection before ExecuteNonQuery or SQL Server rejects the batch for an
            // undeclared variable.
            TSDbParameterCollection paras = null;
            string sqlTxt = "";
            paras = new TSDbParameterCollection();
            paras.Add(new TSDbParameter("ItemFileDxf", ItemFileDxf));
            paras.Add(new TSDbParameter("ProduceBHeight", ProduceBHeight));
            paras.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            paras.Add(new TSDbParameter("MeterialHeight", MeterialHeight));
            // LoginName is not a method argument; it comes from the execute arguments and fills
            // ChangedBy on both the update and the insert.
            paras.Add(new TSDbParameter("LoginName", new DWPUB.BLL.t_nUser(args.LoginName)));
            paras.Add(new TSDbParameter("CavityWidth", CavityWidth));
            sqlTxt = @"
update	dbo.MMItemDXF
set	ItemFileDxf = @ItemFileDxf,
	MeterialHeight = @MeterialHeight,
	MeterialWidth = @MeterialWidth,
	CavityWidth = @CavityWidth,
	IsNeedCutDevice = @IsNeedCutDevice,
	OptimizeViewType = @OptimizeViewType,
	ChangedBy = @LoginName,
	ChangeTime = getdate(),
    PlaceImage = @PlaceImage,
    ProduceAHeight = @ProduceAHeight,
    ProduceBHeight = @ProduceBHeight,
    ProduceCHeight = @ProduceCHeight,
    ProduceDHeight = @ProduceDHeight
where	ItemNCodeID = @ItemNCodeID

if  @@rowcount > 0
    return

insert	dbo.MMItemDXF
(	ItemNCodeID, ItemFileDxf, MeterialHeight, MeterialWidth, CavityWidth, IsNeedCutDevice, 
    OptimizeViewType, ChangedBy, ChangeTime,  PlaceImage,
    ProduceAHeight, ProduceBHeight, ProduceCHeight, ProduceDHeight)
values(	@ItemNCodeID, @ItemFileDxf, @MeterialHeight, @MeterialWidth, @CavityWidth, @IsNeedCutDevice, 
    @OptimizeViewType, @LoginName, getdate(), @PlaceImage,
    @ProduceAHeight, @ProduceBHeight, @ProduceCHeight, @ProduceDHeight)
";
            paras.Add(new TSDbParameter("IsNeedCutDevice", IsNeedCutDevice));
            paras.Add(new TSDbParameter("ProduceCHeight", ProduceCHeight));
            paras.Add(new TSDbParameter("ProduceDHeight", ProduceDHeight));
            paras.Add(new TSDbParameter("ProduceAHeight", ProduceAHeight));
            paras.Add(new TSDbParameter("OptimizeViewType", OptimizeViewType));
            paras.Add(new TSDbParameter("MeterialWidth", MeterialWidth));
            paras.Add(new TSDbParameter("PlaceImage", PlaceImage));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlTxt, paras, true);


        }



        /// <summary>
        /// Removes every MMItemDXF row for the item; an id with no row deletes nothing and raises
        /// no error.
        /// </summary>
        public void MMItemDXF_Delete(ZENROVIO.DALProfile.DALExecuteArgs args, DWPUB.BLL.t_BigID ItemNCodeID)
        {
            TSDbParameterCollection paras = null;
            string sqlTxt = "";
            sqlTxt = @"
delete	dbo.MMItemDXF
where	ItemNCodeID = @ItemNCodeID
";
            paras = new TSDbParameterCollection();
            paras.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlTxt, paras, false);

        }

        /// <summary>
        /// Saves only the DXF file, and on an existing row the dimensions, flags, place image and
        /// Produce heights keep their values. On a new row the five numeric columns are written as
        /// 0, and PlaceImage and the Produce heights take whatever the table gives unlisted
        /// columns, so a later MMItemDXF_Save is what fills them.
        /// </summary>
        public void MMItemDXF_SaveDxf(ZENROVIO.DALProfile.DALExecuteArgs args,
                                DWPUB.BLL.t_BigID SessionID,
                                DWPUB.BLL.t_BigID ItemNCodeID,
                                DWPUB.BLL.t_Image ItemFileDxf)
        {
            TSDbParameterCollection paras = null;
            string sqlTxt = "";
            sqlTxt = @"
update	dbo.MMItemDXF
set	ItemFileDxf = @ItemFileDxf,
	ChangedBy = @LoginName,
	ChangeTime = getdate()
where	ItemNCodeID = @ItemNCodeID

if  @@rowcount > 0
    return

insert	dbo.MMItemDXF
(	ItemNCodeID, ItemFileDxf, MeterialHeight, MeterialWidth, CavityWidth, IsNeedCutDevice, OptimizeViewType, ChangedBy, ChangeTime )
values(	@ItemNCodeID, @ItemFileDxf, 0, 0, 0, 0, 0, @LoginName, getdate() )
";
            paras = new TSDbParameterCollection();
            paras.Add(new TSDbParameter("ItemNCodeID", ItemNCodeID));
            paras.Add(new TSDbParameter("ItemFileDxf", ItemFileDxf));
            paras.Add(new TSDbParameter("LoginName", new DWPUB.BLL.t_nUser(args.LoginName)));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, sqlTxt, paras, true);
        }
    }
}
