/*
 * Numbers each kind of data package by platform and source app. Every value is written out, so a
 * member's number does not depend on its position in the list.
 */
namespace CYSAREX.Foundation.Enums
{
    public enum EnumTSDataPackageType
    {
        /// <summary>
        /// Set to default, so this member is 0, which is also what an unassigned field of this type
        /// holds. No member has the value 1 or 10, so casting either number gives an unnamed value.
        /// </summary>
        DATA_PACKAGE_ANDROID_WHATSAPP = default,
        DATA_PACKAGE_ANDROID_CONTACT = 2,
        DATA_PACKAGE_ANDROID_CALL_HISTOTY = 3, 
        DATA_PACKAGE_ANDROID_SMS =4,
        DATA_PACKAGE_IOS_SAFARI = 5,
        DATA_PACKAGE_IOS_SAFARI_HIS =6,
        DATA_PACKAGE_IOS_CALENDAR =7,
        DATA_PACKAGE_IOS_REMINDER=8,
        DATA_PACKAGE_IOS_NOTE=9,
        DATA_PACKAGE_IOS_CONTACT=11,
        DATA_PACKAGE_IOS_SMS=12,
        DATA_PACKAGE_IOS_CALL =13,
        DATA_PACKAGE_IOS_WHATSAPP=14,
        DATA_PACKAGE_IOS_LINE=15,
        DATA_PACKAGE_IOS_PHOTO=16,
        DATA_PACKAGE_IOS_KIK=17,
        DATA_PACKAGE_IOS_VIBER=18,
        DATA_PACKAGE_IOS_WECHAT=19,
        DATA_PACKAGE_IOS_VOICE_MAIL=20,
        DATA_PACKAGE_IOS_VOICE_MEMOS=21,
        DATA_PACKAGE_IOS_IBOOK=22,
        DATA_PACKAGE_IOS_MESSENGER=23,
        DATA_PACKAGE_IOS_WHATSAPP_BUSINESS=24,
        DATA_PACKAGE_ANDROID_WHATSAPP_BUSINESS =25,
        DATA_PACKAGE_IOS_MUSIC=26,
        DATA_PACKAGE_IOS_VIDEO=27,
        DATA_PACKAGE_IOS_TS_PHOTO=28,
        DATA_PACKAGE_IOS_MUSIC_VIDEO=29,
        DATA_PACKAGE_ANDROID_LINE =30,
        DATA_PACKAGE_IOS_KAKAOTALK=31 ,
    }
}
