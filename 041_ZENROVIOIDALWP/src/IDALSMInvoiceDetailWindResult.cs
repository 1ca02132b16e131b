/*
 * Declares storage for wind-load checks on an invoice line: a result header, the settings used,
 * and per-stile and per-glass figures, each pairing a calculated value with a reference value. All
 * types are written fully qualified instead of through using directives.
 */
namespace ZENROVIO.IDALWP
{
    public interface IDALSMInvoiceDetailWindResult
    {
        /// <summary>
        /// Returns the new result's ID through out. The stile and glass inserts need that ID, so
        /// this call must come before them.
        /// </summary>
        void SMInvoiceDetailWindResult_Insert(DALProfile.DALExecuteArgs args, out CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailWindResultID, CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailID, CYSAREX.DWPUB.BLL.t_nUser WPDoorName, CYSAREX.DWPUB.BLL.t_Bool IntermediateDeflecyionState, CYSAREX.DWPUB.BLL.t_Bool IntermediateBdrtState, CYSAREX.DWPUB.BLL.t_Bool IntermediateSartState, CYSAREX.DWPUB.BLL.t_Bool GlassDeflecyionState, CYSAREX.DWPUB.BLL.t_Bool GlassIntensityState, CYSAREX.DWPUB.BLL.t_Image DoorWindPressureImage, CYSAREX.DWPUB.BLL.t_Image DoorAnalizeImage);

        void SMInvoiceDetailWindSetting_Insert(DALProfile.DALExecuteArgs args, out CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailWindSettingID, CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailID, CYSAREX.DWPUB.BLL.t_BigID MapProvinceID, CYSAREX.DWPUB.BLL.t_BigID MapCityID, CYSAREX.DWPUB.BLL.t_Float FloorRangeHeight, CYSAREX.DWPUB.BLL.t_Status PressureHvcType);

        /// <summary>
        /// Keyed by InvoiceDetailWindResultID rather than InvoiceDetailID, so it links to a result
        /// row and not directly to the invoice line.
        /// </summary>
        void SMInvoiceDetailWindStile_Insert(DALProfile.DALExecuteArgs args, out CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailWindStileID, CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailWindResultID, CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID, CYSAREX.DWPUB.BLL.t_nDesc StileName, CYSAREX.DWPUB.BLL.t_Float StileLength, CYSAREX.DWPUB.BLL.t_Float BendCalculatedValue, CYSAREX.DWPUB.BLL.t_Float BendReferenceValue, CYSAREX.DWPUB.BLL.t_Float IBCalculatedValue, CYSAREX.DWPUB.BLL.t_Float IBReferenceValue, CYSAREX.DWPUB.BLL.t_Float ISCalculatedValue, CYSAREX.DWPUB.BLL.t_Float ISReferenceValue);

        void SMInvoiceDetailWindGlass_Insert(DALProfile.DALExecuteArgs args, out CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailWindGlassID, CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailWindResultID, CYSAREX.DWPUB.BLL.t_BigID ItemNCodeID, CYSAREX.DWPUB.BLL.t_nDesc LeafName, CYSAREX.DWPUB.BLL.t_nDesc GlassName, CYSAREX.DWPUB.BLL.t_Float DistrictWidth, CYSAREX.DWPUB.BLL.t_Float DistrictHeight, CYSAREX.DWPUB.BLL.t_Float GlassThiness, CYSAREX.DWPUB.BLL.t_Float GDCalculatedValue, CYSAREX.DWPUB.BLL.t_Float GDReferenceValue, CYSAREX.DWPUB.BLL.t_Float GICalculatedValue, CYSAREX.DWPUB.BLL.t_Float GIReferenceValue);

        /// <summary>
        /// Takes both the result ID and the invoice line ID.
        /// </summary>
        void Delete(DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailWindResultID, CYSAREX.DWPUB.BLL.t_BigID InvoiceDetailID);

        /// <summary>
        /// Unlike the inserts above, neither InsertWindPressure nor InsertWindPressure1 returns an
        /// ID; both are keyed by NCodeItemID.
        /// </summary>
        void InsertWindPressure(DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID NCodeItemID, CYSAREX.DWPUB.BLL.t_Status GlassMaterialType, CYSAREX.DWPUB.BLL.t_Status GlassNumType, CYSAREX.DWPUB.BLL.t_Float WindGlassThiness);

        void InsertWindPressure1(DALProfile.DALExecuteArgs args, CYSAREX.DWPUB.BLL.t_BigID NCodeItemID, CYSAREX.DWPUB.BLL.t_Float MeterialHeight, CYSAREX.DWPUB.BLL.t_Float MeterialWidth, CYSAREX.DWPUB.BLL.t_Float StileThick, CYSAREX.DWPUB.BLL.t_Float Area);

    }
}
