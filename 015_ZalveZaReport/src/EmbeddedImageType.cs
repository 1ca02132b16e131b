/*
 * Holds one named embedded image as two strings, its image data and its MIME type. It converts to
 * and from the ZalveZa.RdlReport form and serializes the same three values through ISerializable.
 */
using System;
using System.Runtime.Serialization;
namespace ZalveZa.Report
{
		[Serializable]
		public class EmbeddedImageType: ISerializable {

		private string _Name;
		public string Name {
			get {return _Name;}
			set {_Name=value; }
		}

		/// <summary>
		/// Kept exactly as the string held by the RDL item; nothing here decodes it.
		/// </summary>
		private string _ImageData;
		public string ImageData {
			get {return _ImageData;}
			set {_ImageData=value; }
		}

		private string _MIMEType;
		public string MIMEType {
			get {return _MIMEType;}
			set {_MIMEType=value; }
		}


			public EmbeddedImageType() {
			}


		public EmbeddedImageType(ZalveZa.RdlReport.EmbeddedImageType rdlEmbeddedImageType) {
			this.Name = rdlEmbeddedImageType.Name;
			if (rdlEmbeddedImageType.Items != null) {
				// Items and ItemsElementName are parallel arrays: the element name at index a says
				// what Items[a] holds. Names other than ImageData and MIMEType are ignored, and a
				// repeated name keeps its last value.
				for (int a = 0; a < rdlEmbeddedImageType.ItemsElementName.Length; a++) {
					ZalveZa.RdlReport.ItemsChoiceType35 itemsChoiceType35 = rdlEmbeddedImageType.ItemsElementName[a];
					object obj = rdlEmbeddedImageType.Items[a];
					switch (itemsChoiceType35) {
					case ZalveZa.RdlReport.ItemsChoiceType35.ImageData:
						this.ImageData = (string) obj;
						break;
					case ZalveZa.RdlReport.ItemsChoiceType35.MIMEType:
						this.MIMEType = (string) obj;
						break;
					}
				}
			}
		}

		
		internal ZalveZa.RdlReport.EmbeddedImageType Create() {
			// Always writes both items with their element names, in the order ImageData then
			// MIMEType, even when a value is null.
			return new ZalveZa.RdlReport.EmbeddedImageType{Name=this.Name, Items=new object[]{this._ImageData, this._MIMEType}, ItemsElementName=new ZalveZa.RdlReport.ItemsChoiceType35[]{ZalveZa.RdlReport.ItemsChoiceType35.ImageData, ZalveZa.RdlReport.ItemsChoiceType35.MIMEType}};
		}



		/// <summary>
		/// Reads the same keys that GetObjectData writes.
		/// </summary>
		protected EmbeddedImageType(SerializationInfo info, StreamingContext context) {
			this._Name = (string) info.GetValue("Name", typeof(string));
			this._ImageData = (string) info.GetValue("ImageData", typeof(string));
			this._MIMEType = (string) info.GetValue("MIMEType", typeof(string));
		}

		public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
			info.AddValue("Name" , this._Name , typeof(string));
			info.AddValue("ImageData" , this._ImageData , typeof(string));
			info.AddValue("MIMEType" , this._MIMEType , typeof(string));
		}
	}
}
