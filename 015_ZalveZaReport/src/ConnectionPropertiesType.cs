/*
 * Stores a data source's connection settings: connect string, data provider, integrated-security
 * flag and prompt. It converts them to and from the RDL form, which keeps the values in an Items
 * array with a parallel ItemsElementName array naming each slot. It also supports binary
 * serialization by field name. Unlike the matrix nodes, it has no parent link and no child nodes.
 */
using System;
using System.Runtime.Serialization;

namespace ZalveZa.Report
{
     [Serializable]
    public class ConnectionPropertiesType : ISerializable
    {
        private string _ConnectString;
        public string ConnectString
        {
            get { return _ConnectString; }
            set { _ConnectString = value; }
        }

        private string _DataProvider;
        public string DataProvider
        {
            get { return _DataProvider; }
            set { _DataProvider = value; }
        }

        private bool _IntegratedSecurity;
        public bool IntegratedSecurity
        {
            get { return _IntegratedSecurity; }
            set { _IntegratedSecurity = value; }
        }

        private string _Prompt;
        public string Prompt
        {
            get { return _Prompt; }
            set { _Prompt = value; }
        }

        public ConnectionPropertiesType()
        {
			EgScreen.TracingTrackingStatistics.Increase();            
        }

        /// <summary>
        /// ItemsElementName[i] tells which setting Items[i] holds, so the loop is indexed by the
        /// names array. Example: names [DataProvider, ConnectString] with items ["a", "b"] sets
        /// DataProvider to "a" and ConnectString to "b". A repeated name keeps its last value, and
        /// names not listed in the switch are skipped.
        /// </summary>
        public ConnectionPropertiesType(ZalveZa.RdlReport.ConnectionPropertiesType rdlConnectionPropertiesType)
        {
			EgScreen.TracingTrackingStatistics.Increase();            
            if (rdlConnectionPropertiesType.Items != null)
            {
                for (int index = 0; index < rdlConnectionPropertiesType.ItemsElementName.Length; index++)
                {
                    ZalveZa.RdlReport.ItemsChoiceType itemsChoice = rdlConnectionPropertiesType.ItemsElementName[index];
                    object item = rdlConnectionPropertiesType.Items[index];
                    switch (itemsChoice)
                    {                        
                        case ZalveZa.RdlReport.ItemsChoiceType.ConnectString:
                            this.ConnectString = (string)item;
                            break;
                        case ZalveZa.RdlReport.ItemsChoiceType.DataProvider:
                            this.DataProvider = (string)item;
                            break;
                        case ZalveZa.RdlReport.ItemsChoiceType.IntegratedSecurity:
                            // The cast needs a boxed bool. Any other item type at this position
                            // throws InvalidCastException.
                            this.IntegratedSecurity = (bool)item;
                            break;                        
                        case ZalveZa.RdlReport.ItemsChoiceType.Prompt:
                            this.Prompt = (string)item;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// All four settings are always written, including null strings and a false flag. The names
        /// array must stay the same length and order as Items, because position pairs each value
        /// with its name.
        /// </summary>
        internal ZalveZa.RdlReport.ConnectionPropertiesType Create()
        {
            ZalveZa.RdlReport.ConnectionPropertiesType rdlConnectionPropertiesType = new ZalveZa.RdlReport.ConnectionPropertiesType();
            rdlConnectionPropertiesType.Items = new object[] 
            { 
                this.ConnectString, 
                this.DataProvider, 
                this.IntegratedSecurity, 
                this.Prompt
            };
            rdlConnectionPropertiesType.ItemsElementName = new ZalveZa.RdlReport.ItemsChoiceType[] 
            { 
                ZalveZa.RdlReport.ItemsChoiceType.ConnectString, 
                ZalveZa.RdlReport.ItemsChoiceType.DataProvider, 
                ZalveZa.RdlReport.ItemsChoiceType.IntegratedSecurity, 
                ZalveZa.RdlReport.ItemsChoiceType.Prompt
            };
            return rdlConnectionPropertiesType;
        }

        #region "ISerializable Members"
        /// <summary>
        /// Assigns the fields directly. The key names must match those written in GetObjectData.
        /// </summary>
        protected ConnectionPropertiesType(SerializationInfo info, StreamingContext context)
        {
			EgScreen.TracingTrackingStatistics.Increase();            
            this._ConnectString = (string)info.GetValue("ConnectString", typeof(string));
            this._DataProvider = (string)info.GetValue("DataProvider", typeof(string));
            this._IntegratedSecurity = (bool)info.GetValue("IntegratedSecurity", typeof(bool));
            this._Prompt = (string)info.GetValue("Prompt", typeof(string));
        }
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("ConnectString", this._ConnectString, typeof(string)); 
            info.AddValue("DataProvider", this._DataProvider, typeof(string)); 
            info.AddValue("IntegratedSecurity", this._IntegratedSecurity, typeof(bool)); 
            info.AddValue("Prompt", this._Prompt, typeof(string)); 
        }
    #endregion
    }
}
