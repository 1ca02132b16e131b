/*
 * Holds report fields as a list and answers lookups between each field's Name and ChineseName. It
 * also converts the list to and from the ZalveZa.RdlReport form and supports ISerializable. Every
 * lookup scans the list in order, compares case-insensitively through IgnoreCase, and returns the
 * first match, or false or null when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace ZalveZa.Report
{
		[Serializable]
		public class FieldsType: List<FieldType>, ISerializable , INameItems<FieldType>{

		public FieldsType() {
            }


		public FieldsType(ZalveZa.RdlReport.FieldsType rdlFieldsType) {
			if (rdlFieldsType.Field != null) {
				for (int a = 0; a < rdlFieldsType.Field.Length; a++) {
					base.Add(new FieldType(rdlFieldsType.Field[a]));
				}
			}
		}

        /// <summary>
        /// Sorts in place using string.Compare on ChineseName, which is culture-sensitive and
        /// case-sensitive and puts null names first. List.Sort is not stable, so fields with equal
        /// names may swap places.
        /// </summary>
        public void SortByChineseName()
        {
            this.Sort(CompareChineseName);
        }

        public int CompareChineseName(FieldType a, FieldType b) {
            return string.Compare(a.ChineseName, b.ChineseName);
        }
		/// <summary>
		/// Converts each field in list order; an empty list gives an empty Field array.
		/// </summary>
		internal ZalveZa.RdlReport.FieldsType Create() {
			ZalveZa.RdlReport.FieldsType rdlFieldsType = new ZalveZa.RdlReport.FieldsType();
			rdlFieldsType.Field = CreateField();
			return rdlFieldsType;
		}

		private ZalveZa.RdlReport.FieldType[] CreateField() {

			List<ZalveZa.RdlReport.FieldType> rdlFieldTypeList = new List<ZalveZa.RdlReport.FieldType>();
			foreach (FieldType item in this) {
				rdlFieldTypeList.Add(item.Create());
			}
			return rdlFieldTypeList.ToArray();
		}

		/// <summary>
		/// Reads the Field key written by GetObjectData.
		/// </summary>
		protected FieldsType(SerializationInfo info, StreamingContext context) {
			this.AddRange(UtilList<FieldType>.SIGetValues(info, context, "Field"));
		}

		public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
			UtilList<FieldType>.SIAddValues(info, context, "Field", this);
		}

        #region INameItems<FieldType> 成员

        /// <summary>
        /// Fixed to true, so every lookup below treats "OrderId" and "orderid" as the same name.
        /// </summary>
        public bool IgnoreCase
        {
            get { return true; }
        }

        /// <summary>
        /// string.Compare treats two nulls as equal, so a null name matches a field whose Name is
        /// also null.
        /// </summary>
        public bool ContainsName(string name)
        {
            foreach (FieldType item in this) {
                if (String.Compare(item.Name, name, IgnoreCase) == 0)
                    return true;
            }
            return false;
        }

        public bool ContainsChineseName( string chineseName)
        {
            foreach (FieldType item in this)
            {
                if (String.Compare(item.ChineseName, chineseName, IgnoreCase) == 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the ChineseName of the first field whose Name matches, and that value may itself
        /// be null. Null is also returned when no field matches, so a caller cannot tell the two
        /// cases apart.
        /// </summary>
        public string GetChinseseName(string name)
        {
            foreach (FieldType item in this)
            {
                if (String.Compare(item.Name, name, IgnoreCase) == 0)
                    return item.ChineseName;
            }
            return null;
        }

        public string GetName(string chinseseName)
        {
            foreach (FieldType item in this)
            {
                if (String.Compare(item.ChineseName, chinseseName, IgnoreCase) == 0)
                    return item.Name;
            }
            return null;
        }

        /// <summary>
        /// Returns the field object held in the list, not a copy, so changes made through it show
        /// up in this list.
        /// </summary>
        public FieldType GetByName(string name)
        {
            foreach (FieldType item in this)
            {
                if (String.Compare(item.Name, name, IgnoreCase) == 0)
                    return item;
            }
            return null;
        }

        public FieldType GetByChineseName(string chineseName)
        {
            foreach (FieldType item in this)
            {
                if (String.Compare(item.ChineseName, chineseName, IgnoreCase) == 0)
                    return item;
            }
            return null;
        }

        #endregion
    }
}
