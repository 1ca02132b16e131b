using System;
using System.Data;
using System.Runtime.Serialization;

using ZalveZa.RdlReport;

namespace ZalveZa.Report
{
	[Serializable()]
	public partial class BackgroundImageType: ZalveZa.Report.UndoUnitItem, ISerializable
	{
		private string _BackgroundRepeat;		// element BackgroundRepeat
		private string _MIMEType;		// element MIMEType
		private BackgroundImageTypeSource _Source;	// element Source 
		private string _Value;		// element Value
		
		public override void Undo(ChangeAction act)
		{
			base.Undo (act);

			switch (act.MemberName)
			{
				case "BackgroundRepeat":
					this._BackgroundRepeat = (string)act.LastMember;
					break;
				case "MIMEType":
					this._MIMEType = (string)act.LastMember;
					break;
				case "Source":
					this._Source = (BackgroundImageTypeSource)act.LastMember;
					break;
				case "Value":
					this._Value = (string)act.LastMember;
					break;
			}
		}

		//
		// Public Properties
		//
		public string BackgroundRepeat
		{
			get {return _BackgroundRepeat;}
			set 
			{
				base.AddEvaluateUndoUnit("BackgroundRepeat", value, this._BackgroundRepeat);
				this._BackgroundRepeat = value;
			}
		}

		public string MIMEType
		{
			get {return _MIMEType;}
			set 
			{
				base.AddEvaluateUndoUnit("MIMEType", value, this._MIMEType);
				this._MIMEType = value;
			}
		}

		public BackgroundImageTypeSource Source
		{
			get {return _Source;}
			set 
			{
				base.AddEvaluateUndoUnit("Source", value, this._Source);
				this._Source = value;
			}
		}

		public string Value
		{
			get {return _Value;}
			set 
			{
				base.AddEvaluateUndoUnit("Value", value, this._Value);
				this._Value = value;
			}
		}

		//
		// Constructors
		//
		public BackgroundImageType(): this(null)
		{}

		public BackgroundImageType(RdlReport.BackgroundImageType  rdlBackgroundImageType)
		{
			this._Created = false;
			if (rdlBackgroundImageType != null && rdlBackgroundImageType.Items != null)
			{
				for(int ci=0; ci < rdlBackgroundImageType.ItemsElementName.Length; ci++)
				{
					object oItem;
                    oItem = rdlBackgroundImageType.Items[ci];

					switch(rdlBackgroundImageType.ItemsElementName[ci])
					{
						case RdlReport.ItemsChoiceType4.BackgroundRepeat:
							this.BackgroundRepeat = (string)oItem;
							break;
						case RdlReport.ItemsChoiceType4.MIMEType:
							this.MIMEType = (string)oItem;
							break;
						case RdlReport.ItemsChoiceType4.Source:
							this.Source = (BackgroundImageTypeSource)oItem;
							break;
						case RdlReport.ItemsChoiceType4.Value:
							this.Value = (string)oItem;
							break;
					}
				}				 
			}
			this._Created = true;
		}

		protected BackgroundImageType(SerializationInfo info, StreamingContext context):
			base()
		{
			this.Serializing = true;
			this._BackgroundRepeat = (string)info.GetValue("BackgroundRepeat", typeof(string));
			this._MIMEType = (string)info.GetValue("MIMEType", typeof(string));
			this._Source = (BackgroundImageTypeSource)info.GetValue("Source", typeof(BackgroundImageTypeSource));
			this._Value = (string)info.GetValue("Value", typeof(string));
			this.Serializing = false;
		}

		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("BackgroundRepeat", this.BackgroundRepeat, typeof(string));
			info.AddValue("MIMEType", this.MIMEType, typeof(string));
			info.AddValue("Source", this.Source, typeof(BackgroundImageTypeSource));
			info.AddValue("Value", this.Value, typeof(string));
		}
	}
}
