/*
 * Business-layer wrapper for wind-pressure calculation records attached to invoice details. The
 * constructor creates one data-access object from DALFactoryWP.DataOpeartion, and every public
 * method forwards its arguments to the method of the same name on it.
 * SMInvoiceDetailWindResult_Insert hands back a new InvoiceDetailWindResultID through its out
 * parameter. The glass and stile inserts take an InvoiceDetailWindResultID, so a caller can link
 * them to the result it just created. The setting insert and Delete are keyed by InvoiceDetailID,
 * and the two InsertWindPressure methods are keyed by NCodeItemID. OnGetSPTypeMethod maps seven
 * numeric type codes to command names.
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
	public class BLLSMInvoiceDetailWindResult : BLLObjectBase
	{
	    /// <summary>
	    /// Public and set only in the constructor. Every method uses it without a null check, so
	    /// assigning null would make each call throw NullReferenceException.
	    /// </summary>
	    public IDALSMInvoiceDetailWindResult mSMInvoiceDetailWindResult; 
		public BLLSMInvoiceDetailWindResult()
		{
		    // The cast throws InvalidCastException at construction if the factory's object does
		    // not implement IDALSMInvoiceDetailWindResult.
		    this.mSMInvoiceDetailWindResult = (IDALSMInvoiceDetailWindResult)DALFactoryWP.DataOpeartion.CreateSMInvoiceDetailWindResult();
		}
		
		
		/// <summary>
		/// Each of the seven codes returns the name of one public method of this class. Any other
		/// code falls to the default branch and returns an empty string.
		/// </summary>
		protected override string OnGetSPTypeMethod(int iSPType)
		{
			string strComm = string.Empty;			
			switch (iSPType)
			{
			    case 1991600:
                    {
						strComm = "SMInvoiceDetailWindResult_Insert";			
						break;
					}
                case 1991601:
                    {
						strComm = "SMInvoiceDetailWindSetting_Insert";			
						break;
					}
                case 1991602:
                    {
						strComm = "SMInvoiceDetailWindGlass_Insert";			
						break;
					}
                case 1991603:
                    {
						strComm = "SMInvoiceDetailWindStile_Insert";			
						break;
					}
                case 1991604:
                    {
						// Unlike the insert names, this one has no table prefix: it is the bare
						// method name "Delete".
						strComm = "Delete";			
						break;
					}
                case 1991605:
                    {
						strComm = "InsertWindPressure";			
						break;
					}
                case 1991606:
                    {
						strComm = "InsertWindPressure1";			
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
		
		#region SMInvoiceDetailWindResult
		/// <param name="InvoiceDetailID">{BigID}</param>
		/// <param name="WPDoorName">{nUser}</param>
		/// <param name="IntermediateDeflecyionState">{Bool}</param>
		/// <param name="IntermediateBdrtState">{Bool}</param>
		/// <param name="IntermediateSartState">{Bool}</param>
		/// <param name="GlassDeflecyionState">{Bool}</param>
		/// <param name="GlassIntensityState">{Bool}</param>
		/// <param name="DoorWindPressureImage">{Image}</param>
		/// <param name="DoorAnalizeImage">{Image}</param>
		public void SMInvoiceDetailWindResult_Insert(DALExecuteArgs args, out t_BigID InvoiceDetailWindResultID, t_BigID InvoiceDetailID, t_nUser WPDoorName, t_Bool IntermediateDeflecyionState
		    , t_Bool IntermediateBdrtState, t_Bool IntermediateSartState, t_Bool GlassDeflecyionState, t_Bool GlassIntensityState, t_Image DoorWindPressureImage, t_Image DoorAnalizeImage)
		{
		    
            
            // The out value is whatever the data-access call assigns. C# requires that assignment
            // before this method returns, so the caller always receives an ID when no exception is
            // thrown.
            mSMInvoiceDetailWindResult.SMInvoiceDetailWindResult_Insert(args, out InvoiceDetailWindResultID, InvoiceDetailID, WPDoorName, IntermediateDeflecyionState, IntermediateBdrtState, IntermediateSartState, GlassDeflecyionState, GlassIntensityState, DoorWindPressureImage, DoorAnalizeImage);
        }
		#endregion
		
		#region SMInvoiceDetailWindSetting
		/// <param name="InvoiceDetailID">{BigID}</param>
		/// <param name="MapProvinceID">{BigID}</param>
		/// <param name="MapCityID">{BigID}</param>
		/// <param name="FloorRangeHeight">{Float}</param>
		/// <param name="PressureHvcType">{Status}</param>
		public void SMInvoiceDetailWindSetting_Insert(DALExecuteArgs args, out t_BigID InvoiceDetailWindSettingID, t_BigID InvoiceDetailID, t_BigID MapProvinceID, t_BigID MapCityID, t_Float FloorRangeHeight, t_Status PressureHvcType)
		{
		    
            
            // Keyed by InvoiceDetailID rather than a result ID, so this insert does not need
            // SMInvoiceDetailWindResult_Insert to run first.
            mSMInvoiceDetailWindResult.SMInvoiceDetailWindSetting_Insert(args, out InvoiceDetailWindSettingID, InvoiceDetailID, MapProvinceID, MapCityID, FloorRangeHeight, PressureHvcType);
        }
		#endregion
		
		#region SMInvoiceDetailWindGlass
		/// <param name="InvoiceDetailWindResultID">{BigID}</param>
		/// <param name="ItemNCodeID">{BigID}</param>
		/// <param name="LeafName">{nDesc}</param>
		/// <param name="GlassName">{nDesc}</param>
		/// <param name="DistrictWidth">{Float}</param>
		/// <param name="DistrictHeight">{Float}</param>
		/// <param name="GlassThiness">{Float}</param>
		/// <param name="GDCalculatedValue">{Float}</param>
		/// <param name="GDReferenceValue">{Float}</param>
		/// <param name="GICalculatedValue">{Float}</param>
		/// <param name="GIReferenceValue">{Float}</param>
		public void SMInvoiceDetailWindGlass_Insert(DALExecuteArgs args, out t_BigID InvoiceDetailWindGlassID, t_BigID InvoiceDetailWindResultID, t_BigID ItemNCodeID, t_nDesc LeafName
		    , t_nDesc GlassName, t_Float DistrictWidth, t_Float DistrictHeight, t_Float GlassThiness, t_Float GDCalculatedValue, t_Float GDReferenceValue, t_Float GICalculatedValue, t_Float GIReferenceValue)
		{
		    
            
            // Each glass row carries calculated and reference values in pairs (GD and GI). No
            // comparison or pass/fail check happens here; the values are stored as given.
            mSMInvoiceDetailWindResult.SMInvoiceDetailWindGlass_Insert(args, out InvoiceDetailWindGlassID, InvoiceDetailWindResultID, ItemNCodeID, LeafName, GlassName, DistrictWidth, DistrictHeight, GlassThiness, GDCalculatedValue, GDReferenceValue, GICalculatedValue, GIReferenceValue);
        }
		#endregion
		
		#region SMInvoiceDetailWindStile
		/// <param name="InvoiceDetailWindResultID">{BigID}</param>
		/// <param name="ItemNCodeID">{BigID}</param>
		/// <param name="StileName">{nDesc}</param>
		/// <param name="StileLength">{Float}</param>
		/// <param name="BendCalculatedValue">{Float}</param>
		/// <param name="BendReferenceValue">{Float}</param>
		/// <param name="IBCalculatedValue">{Float}</param>
		/// <param name="IBReferenceValue">{Float}</param>
		/// <param name="ISCalculatedValue">{Float}</param>
		/// <param name="ISReferenceValue">{Float}</param>
		public void SMInvoiceDetailWindStile_Insert(DALExecuteArgs args, out t_BigID InvoiceDetailWindStileID, t_BigID InvoiceDetailWindResultID, t_BigID ItemNCodeID, t_nDesc StileName
		    , t_Float StileLength, t_Float BendCalculatedValue, t_Float BendReferenceValue, t_Float IBCalculatedValue, t_Float IBReferenceValue, t_Float ISCalculatedValue, t_Float ISReferenceValue)
		{
		    
            
            // Stile rows follow the same pattern as glass rows: one parent result ID plus three
            // calculated/reference pairs, forwarded without checks.
            mSMInvoiceDetailWindResult.SMInvoiceDetailWindStile_Insert(args, out InvoiceDetailWindStileID, InvoiceDetailWindResultID, ItemNCodeID, StileName, StileLength, BendCalculatedValue, BendReferenceValue, IBCalculatedValue, IBReferenceValue, ISCalculatedValue, ISReferenceValue);
        }
		#endregion
		
		#region SMInvoiceDetailWindResult
		/// <param name="InvoiceDetailWindResultID">{BigID}</param>
		/// <param name="InvoiceDetailID">{BigID}</param>
		public void Delete(DALExecuteArgs args, t_BigID InvoiceDetailWindResultID, t_BigID InvoiceDetailID)
		{
			    
		    // Both the result ID and the invoice detail ID are passed, so the data layer receives
		    // both keys for the delete.
		    mSMInvoiceDetailWindResult.Delete(args, InvoiceDetailWindResultID, InvoiceDetailID);
		}
		#endregion
		
		#region SMInvoiceDetailWindSitting
		/// <param name="NCodeItemID">{BigID}</param>
		/// <param name="GlassMaterialType">{Status}</param>
		/// <param name="GlassNumType">{Status}</param>
		/// <param name="WindGlassThiness">{Float}</param>
		public void InsertWindPressure(DALExecuteArgs args, t_BigID NCodeItemID, t_Status GlassMaterialType, t_Status GlassNumType, t_Float WindGlassThiness)
		{
			    
		    // Keyed only by NCodeItemID and returns no new ID. Its glass material and count types
		    // are status codes, passed without validation.
		    mSMInvoiceDetailWindResult.InsertWindPressure(args, NCodeItemID, GlassMaterialType, GlassNumType, WindGlassThiness);
		}
		#endregion
		
		#region SMInvoiceDetailWindPressure1
		public void InsertWindPressure1(DALExecuteArgs args, t_BigID NCodeItemID, t_Float MeterialHeight, t_Float MeterialWidth, t_Float StileThick, t_Float Area)
		{
			    
		    // Area is passed in by the caller, not computed here from height and width, so a
		    // caller can send an area that does not match them.
		    mSMInvoiceDetailWindResult.InsertWindPressure1(args, NCodeItemID, MeterialHeight, MeterialWidth, StileThick, Area);
		}
		#endregion
	}
}
#pragma warning restore 1591
