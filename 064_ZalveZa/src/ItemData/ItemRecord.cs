/*
 * Holds one item's data: a numeric id and six text attributes fixed by the constructor, plus
 * settable descriptive and customer fields, a code and an amount. The code and amount go through
 * get/set methods rather than properties. GetCode substitutes "0" when the stored code is missing
 * or blank. No field is validated or derived from another.
 */
namespace ItemData
{
    internal class ItemRecord
    {
        /// <summary>
        /// The id and the six attributes have no setters, so only the constructor assigns them and
        /// they stay fixed for the object's life.
        /// </summary>
        private long FItemNCodeID;
        public long ItemNCodeID { get { return FItemNCodeID; } }

        private string FItemAttrib1;
        public string ItemAttrib1 { get { return FItemAttrib1; } }

        private string FItemAttrib2;
        public string ItemAttrib2 { get { return FItemAttrib2; } }

        private string FItemAttrib3;
        public string ItemAttrib3 { get { return FItemAttrib3; } }

        private string FItemAttrib4;
        public string ItemAttrib4 { get { return FItemAttrib4; } }

        private string FItemAttrib5;
        public string ItemAttrib5 { get { return FItemAttrib5; } }

        private string FItemAttrib6;
        public string ItemAttrib6 { get { return FItemAttrib6; } }

        private string FCode;
        public string GetCode()
        {
            // TrimEnd with an empty array strips trailing white space, so null, "" and "   " all
            // yield "0". A code such as "A1 " is returned with its trailing space, because FCode
            // itself is returned, not the trimmed copy.
            if (FCode != null && !FCode.TrimEnd(new char[0]).Equals(""))
            {
                return FCode;
            }
            return "0";
        }

        public void SetCode(string value)
        {
            // Stores the value as given, including null or blank; the "0" default is applied only
            // when reading through GetCode.
            FCode = value;
        }

        private string FInvoiceName;
        public string InvoiceName { get { return FInvoiceName; } set { FInvoiceName = value; } }

        private string FCustomBrand;
        public string CustomBrand { get { return FCustomBrand; } set { FCustomBrand = value; } }

        private long FBOMCustomerAutoID;
        public long BOMCustomerAutoID { get { return FBOMCustomerAutoID; } set { FBOMCustomerAutoID = value; } }

        private int FMaterialClassType;
        public int MaterialClassType { get { return FMaterialClassType; } set { FMaterialClassType = value; } }

        private string FBOMDoorStructNCodeName;
        public string BOMDoorStructNCodeName { get { return FBOMDoorStructNCodeName; } set { FBOMDoorStructNCodeName = value; } }

        private string FDescription;
        public string Description { get { return FDescription; } set { FDescription = value; } }

        private string FItemDescription;
        public string ItemDescription { get { return FItemDescription; } set { FItemDescription = value; } }

        private string FCustomerNCodeName;
        public string CustomerNCodeName { get { return FCustomerNCodeName; } set { FCustomerNCodeName = value; } }

        private decimal FAmount;
        /// <summary>
        /// Returns 0 until SetAmount is called, since an unset decimal field defaults to zero.
        /// </summary>
        public decimal GetAmount()
        {
            return FAmount;
        }

        public void SetAmount(decimal value)
        {
            FAmount = value;
        }

        public ItemRecord(long itemNCodeID, string itemAttrib1, string itemAttrib2, string itemAttrib3, string itemAttrib4, string itemAttrib5, string itemAttrib6)
        {
            FItemNCodeID = itemNCodeID;
            FItemAttrib1 = itemAttrib1;
            FItemAttrib2 = itemAttrib2;
            FItemAttrib3 = itemAttrib3;
            FItemAttrib4 = itemAttrib4;
            FItemAttrib5 = itemAttrib5;
            FItemAttrib6 = itemAttrib6;
        }
    }
}
