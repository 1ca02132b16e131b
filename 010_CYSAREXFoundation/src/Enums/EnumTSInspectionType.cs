/*
 * Lists the device attributes that can be inspected. Only the first member has a value, so the
 * rest are numbered by position from 0.
 */
namespace CYSAREX.Foundation.Enums
{
    public enum EnumTSInspectionType
    {
        Inspection_Type_DeviceClass = default,
        Inspection_Type_DeviceColor_Coverglass, 
        Inspection_Type_DeviceColor_Housing,
        Inspection_Type_DiskSize,
        Inspection_Type_SalesClass,
        Inspection_Type_SalesRegion,
        Inspection_Type_RegulatoryModel,
        Inspection_Type_BluetoothAddress,
        Inspection_Type_EthernetAddress,
        Inspection_Type_WiFiAddress,
        /// <summary>
        /// Values follow list order, so this member is 10 and the last member is 18. Inserting a
        /// member above shifts every later number.
        /// </summary>
        Inspection_Type_SerialNumber,
        Inspection_Type_MLBSerialNumber,
        Inspection_Type_BatterySerialNumber,
        Inspection_Type_BackCameraModuleSerialnumber,
        Inspection_Type_FrontCameraModuleSerialnumber,
        Inspection_Type_LiquidCrystalMonitorSerialnumber,
        Inspection_Type_TouchIDSerialNumber,
        Inspection_Type_TouchIDForCalcDate_SerialNumber,
        Inspection_Type_UniqueDeviceID,
    }
}
