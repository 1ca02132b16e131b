/*
 * Holds a list of embedded images and converts the whole list to and from the ZalveZa.RdlReport
 * container by converting each entry in turn. Serialization passes the list to UtilList under the
 * key EmbeddedImage.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
namespace ZalveZa.Report
{
		[Serializable]
		public class EmbeddedImagesType: List<EmbeddedImageType>, ISerializable {


			public EmbeddedImagesType() {
			}


		/// <summary>
		/// A null EmbeddedImage array leaves the list empty; otherwise entries are added in source
		/// order.
		/// </summary>
		public EmbeddedImagesType(ZalveZa.RdlReport.EmbeddedImagesType rdlEmbeddedImagesType) {
			if (rdlEmbeddedImagesType.EmbeddedImage != null) {
				for (int a = 0; a < rdlEmbeddedImagesType.EmbeddedImage.Length; a++) {
					base.Add(new EmbeddedImageType(rdlEmbeddedImagesType.EmbeddedImage[a]));
				}
			}
		}

		
		internal ZalveZa.RdlReport.EmbeddedImagesType Create() {
			ZalveZa.RdlReport.EmbeddedImagesType rdlEmbeddedImagesType = new ZalveZa.RdlReport.EmbeddedImagesType();
			rdlEmbeddedImagesType.EmbeddedImage = CreateEmbeddedImage();
			return rdlEmbeddedImagesType;
		}


		/// <summary>
		/// Converts entries in list order; an empty list gives an empty array, not null.
		/// </summary>
		private ZalveZa.RdlReport.EmbeddedImageType[] CreateEmbeddedImage() {

			List<ZalveZa.RdlReport.EmbeddedImageType> rdlEmbeddedImageTypeList = new List<ZalveZa.RdlReport.EmbeddedImageType>();
			foreach (EmbeddedImageType item in this) {
				rdlEmbeddedImageTypeList.Add(item.Create());
			}
			return rdlEmbeddedImageTypeList.ToArray();
		}


		/// <summary>
		/// Must use the same key, EmbeddedImage, as GetObjectData.
		/// </summary>
		protected EmbeddedImagesType(SerializationInfo info, StreamingContext context) {
			this.AddRange(UtilList<EmbeddedImageType>.SIGetValues(info, context, "EmbeddedImage"));
		}


		public virtual void GetObjectData(SerializationInfo info, StreamingContext context) {
			UtilList<EmbeddedImageType>.SIAddValues(info, context, "EmbeddedImage", this);
		}
	}
}
