/*
 * Keeps child BOM door headers in MMChildBOMDoorHeader and the link that
 * SLMaterial.ChildBOMDoorHeaderID holds to them. Insert creates a header, links one material to it
 * and returns the new identity. Update renames a header. Delete unlinks every material, removes
 * the header's detail rows and then removes the header itself. Each method runs a single SQL batch
 * through ExecuteNonQuery with the final flag set to true.
 */
using System;
using System.Data.SqlClient;
using System.Data;

using ZENROVIO.DALFactoryMM; 
using ZENROVIO.DALProfile; 
using CYSAREX.DWPUB.BLL;

namespace ZENROVIO.DALMSSQLMM
{
    public class DALMMChildBOMDoorHeader : ZENROVIO.IDALMM.IDALMMChildBOMDoorHeader 
    {


        /// <summary>
        /// 增加一条记录
        /// </summary>
        public void Insert(DALExecuteArgs args, out t_BigID ChildBOMDoorHeaderID, t_nDesc ChildBOMDoorHeaderName, t_BigID MaterialID )
        {
            // An out parameter must be assigned before use; this placeholder is replaced after the
            // batch runs.
            ChildBOMDoorHeaderID = default(t_BigID);
            TSDbParameterCollection paras = new TSDbParameterCollection(); 

            
            paras.Add(new TSDbParameter("ChildBOMDoorHeaderName", ChildBOMDoorHeaderName));
            

              paras.Add(new TSDbParameter("MaterialID", MaterialID));
            
            // scope_identity() returns the identity generated in this batch's own scope, so an
            // identity created by a trigger is not picked up. MaterialID is used only by the
            // SLMaterial update; if it matches no row, the header is still created but left
            // unlinked.
            string strSql = @"
                    Insert into dbo.MMChildBOMDoorHeader(ChildBOMDoorHeaderName)
                    Values(@ChildBOMDoorHeaderName)
                    set @ChildBOMDoorHeaderID=scope_identity()
                    
                    Update dbo.SLMaterial
                    set ChildBOMDoorHeaderID=@ChildBOMDoorHeaderID
                    where MaterialID=@MaterialID
";
            // The third argument marks this parameter so that the value set by the batch can be
            // read back afterwards.
            paras.Add(new TSDbParameter("ChildBOMDoorHeaderID", ChildBOMDoorHeaderID, true));
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, paras, true);

            // The returned identity is read from the parameter collection and converted to Int64
            // before it is stored in the out value.
            ChildBOMDoorHeaderID.SetValueWithObject(Convert.ToInt64(paras["ChildBOMDoorHeaderID"].Value));
        }


        /// <summary>
        /// 修改一条记录
        /// </summary>
        public void Update(DALExecuteArgs args, t_BigID ChildBOMDoorHeaderID, t_nDesc ChildBOMDoorHeaderName)
        {
            TSDbParameterCollection paras = new TSDbParameterCollection();

            
            paras.Add(new TSDbParameter("ChildBOMDoorHeaderName", ChildBOMDoorHeaderName));
            paras.Add(new TSDbParameter("ChildBOMDoorHeaderID", ChildBOMDoorHeaderID));

            string strSql = @"
                            Update dbo.MMChildBOMDoorHeader
                            set ChildBOMDoorHeaderName=@ChildBOMDoorHeaderName
                            where ChildBOMDoorHeaderID=@ChildBOMDoorHeaderID
                            ";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, paras, true);
        }


        /// <summary>
        /// 删除一条记录
        /// </summary>
        public void Delete(DALExecuteArgs args, t_BigID ChildBOMDoorHeaderID )
        {
            TSDbParameterCollection paras = new TSDbParameterCollection();

            paras.Add(new TSDbParameter("ChildBOMDoorHeaderID", ChildBOMDoorHeaderID) );

            // Material links are cleared and detail rows deleted before the header is deleted, so
            // no row is left pointing at a header that no longer exists.
            string strSql = @"
                            Update dbo.SLMaterial
                            set ChildBOMDoorHeaderID=null
                            where ChildBOMDoorHeaderID=@ChildBOMDoorHeaderID

                            Delete dbo.MMChildBOMDoorDetail
                            where ChildBOMDoorHeaderID=@ChildBOMDoorHeaderID

                            Delete dbo.MMChildBOMDoorHeader
                            where ChildBOMDoorHeaderID=@ChildBOMDoorHeaderID
                            ";
            DBHelper.ExecuteNonQuery(args, CommandType.Text, strSql, paras, true);
        }


    }
}
