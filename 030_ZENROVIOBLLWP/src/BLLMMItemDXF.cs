/*
 * Business-layer wrapper for an item's DXF data, keyed by ItemNCodeID. The constructor creates one
 * data-access object from DALFactoryWP.DataOpeartion. Each public method passes the caller's
 * DALExecuteArgs and its other arguments to the method of the same name on that object.
 * OnGetSPTypeMethod maps three numeric type codes to command names that match those method names.
 */
#pragma warning disable 1591
using ZENROVIO.DALFactoryWP;
using ZENROVIO.DALProfile;
using ZENROVIO.Base;
using ZENROVIO.BLLCommon;
using ZENROVIO.DALFactorySM;
using ZENROVIO.DALFactorySBBase;
using ZENROVIO.IDALWP;
using CYSAREX.DWPUB.BLL;



namespace ZENROVIO.BLLWP
{
	public class BLLMMItemDXF : BLLObjectBase
	{
	    /// <summary>
	    /// Set once in the constructor. All three methods use it without a null check, so it must
	    /// not be replaced with null.
	    /// </summary>
	    public IDALMMItemDXF mMMItemDXF; 
		public BLLMMItemDXF()
		{
		    // The cast throws InvalidCastException at construction if the factory returns an
		    // object that does not implement IDALMMItemDXF.
		    this.mMMItemDXF = (IDALMMItemDXF)DALFactoryWP.DataOpeartion.CreateMMItemDXF();
		}
		
		
		/// <summary>
		/// Any code other than the three listed gives an empty string, through both the initial
		/// value and the default branch.
		/// </summary>
		protected override string OnGetSPTypeMethod(int iSPType)
		{
			string strComm = string.Empty;			
			switch (iSPType)
			{
			    case 1241601:
                    {
						strComm = "MMItemDXF_Delete";			
						break;
					}
                case 1241600:
                    {
						strComm = "MMItemDXF_Save";			
						break;
					}
                case 1241602:
                    {
						strComm = "MMItemDXF_SaveDxf";			
						break;
					}
				default:
					{
						strComm = "";			
						break;
					}
			}										    
			return strComm;				 			
		}  
		
		#region MMItemDXF
		/// <param name="ItemNCodeID">{BigID}</param>
		/// <param name="ItemFileDxf">{Image}</param>
		public void MMItemDXF_Save(DALExecuteArgs args, t_BigID SessionID, t_BigID ItemNCodeID, t_Image ItemFileDxf, t_Qty MeterialHeight
		    , t_Qty MeterialWidth, t_Qty CavityWidth, t_Bool IsNeedCutDevice, t_Status OptimizeViewType, t_Image PlaceImage, t_Float ProduceAHeight, t_Float ProduceBHeight, t_Float ProduceCHeight, t_Float ProduceDHeight)
		{
            var v4 = MeterialHeight.IsNullToZero();
            var v5 = MeterialWidth.IsNullToZero();
            var v6 = CavityWidth.IsNullToZero();
            var v7 = IsNeedCutDevice.IsNullToZero();
            var v8 = OptimizeViewType.IsNullToZero();

            // All fourteen arguments are forwarded unchanged and in the same order, including the
            // two image payloads.
            mMMItemDXF.MMItemDXF_Save( args, SessionID, ItemNCodeID, ItemFileDxf, MeterialHeight, MeterialWidth, CavityWidth, IsNeedCutDevice, OptimizeViewType, PlaceImage, ProduceAHeight, ProduceBHeight, ProduceCHeight, ProduceDHeight);
        }
		#endregion
		
		#region MMItemDXF
		/// <param name="ItemNCodeID">{BigID}</param>
		public void MMItemDXF_Delete(DALExecuteArgs args, t_BigID ItemNCodeID)
		{
			    
		    mMMItemDXF.MMItemDXF_Delete(args, ItemNCodeID);
		}
		#endregion
		
		#region MMItemDXF
		/// <param name="ItemNCodeID">{BigID}</param>
		/// <param name="ItemFileDxf">{Image}</param>
		public void MMItemDXF_SaveDxf(DALExecuteArgs args, t_BigID SessionID, t_BigID ItemNCodeID, t_Image ItemFileDxf)
		{
			    
		    // Writes only the session, item identifier and DXF image, without the dimensions and
		    // flags that MMItemDXF_Save takes.
		    mMMItemDXF.MMItemDXF_SaveDxf(args, SessionID, ItemNCodeID, ItemFileDxf);
		}
		#endregion
	}
}
#pragma warning restore 1591
