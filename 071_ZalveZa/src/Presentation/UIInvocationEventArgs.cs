/*
 * Event-argument carriers that the presentation layer hands to handlers and then reads back. Most
 * hold a business object ID and an opaque tag, both fixed at construction, plus writable slots
 * such as adapters, pages, a child presentation or flags that a handler fills in during the event.
 * The raiser's defaults are kept by the constructors: ShowCloseButton and NeedRefreshQuery start
 * true, Handled starts false, and every adapter or page slot starts null. Read-only alias
 * properties expose the same stored values under further names, so a value written through the
 * main property is seen through every alias. UIRefPageReturnArgs bundles the source and target
 * bill data of a pull operation for a UIRefPageReturnMethod callback.
 */
using System.Data;
using ZalveZa.BaseType;
using ZalveZa.IUI;
using ZalveZa.IAdapter;

namespace ZalveZa.Presentation
{
	/// <summary>
	/// 考虑到不确定性, 未将 UIEventArgs 转变为 基于父类和子类
	/// </summary>
    public class UIOpenButtonEventArgs
    {
        /// <summary>
        /// Null until a handler assigns a button adapter; nothing in this class creates one.
        /// </summary>
        private IAdapterButton m_buttonAdapter;
        private bool m_showCloseButton;
        private int m_bizObjID;
        private object m_tag;

        public UIOpenButtonEventArgs( int bizObjID, object tag )
        {
			m_bizObjID = bizObjID;
			m_tag = tag;
			// Set through the property, so the flag is on unless a handler turns it off.
			ShowCloseButton = true;
        }

        public int BizObjID { get { return m_bizObjID;} }

        public object Tag { get { return m_tag;} }
       
        public bool ShowCloseButton
        {
            get
            {
                return m_showCloseButton ;
            }
            set
            {
                m_showCloseButton = value;
            }
        }

        public IAdapterButton ButtonAdapter
        {
            get
            {
                return m_buttonAdapter;
            }
            set
            {
                m_buttonAdapter = value;
            }
        }
        // The names the other version of the framework (the adapters, the edit presentation) reads these by.
        public IAdapterButton Result { get { return this.ButtonAdapter; } }
        /// <summary>
        /// Result and AdapterButton both read ButtonAdapter at call time, so a later assignment to
        /// ButtonAdapter shows through all three names; neither alias has a setter.
        /// </summary>
        public IAdapterButton AdapterButton { get { return this.ButtonAdapter; } }
        /// <summary>
        /// Same stored flag as ShowCloseButton but read-only; change it through ShowCloseButton.
        /// </summary>
        public bool IsShowEditButton { get { return this.ShowCloseButton; } }
    }

	/// <summary>
	/// 考虑到不确定性, 未将 UIEventArgs 转变为 基于父类和子类
	/// </summary>
    public class UIOpenChildEventArgs
    {
        private int m_bizObjID;
        /// <summary>
        /// Not set by the constructor; stays null unless a handler supplies the child presentation.
        /// </summary>
        private PresentationQuery m_childPresentation;
        private object m_tag;
        /// <summary>
        /// PageParms returns this same array reference, so element changes made by one holder are
        /// visible to every other.
        /// </summary>
        private string[] m_pageParms;

        public UIOpenChildEventArgs( int bizObjID, string[] pageParms, object tag )
        {
			m_bizObjID = bizObjID;
			m_pageParms = pageParms;
			m_tag = tag;
        }

        public PresentationQuery ChildPresentation
        {
            get
            {
                return m_childPresentation;
            }
            set
            {
                m_childPresentation = value;
            }
        }

        public string[] PageParms {  get { return m_pageParms;} }

        public int BizObjID { get { return m_bizObjID;} }

        public object Tag {  get { return m_tag;} }
    }

	/// <summary>
	/// 新建编辑事件处理类
	/// </summary>
    public class UICreateEditEventArgs
    {
        private int m_bizObjID;
        private int m_pageType;
        private StringDict m_pageParms;
        private object m_tag;
        private bool m_needRefreshQuery;
        /// <summary>
        /// The constructor always replaces this initial value with its pageStatus argument, even
        /// when that argument is null.
        /// </summary>
        private string m_pageStatus = "_Add";
        private IPageApp m_editPage;
        private bool m_handled;

        public UICreateEditEventArgs( int bizObjID, int pageType, StringDict pageParms, string pageStatus, object tag )
        {
			m_bizObjID = bizObjID;
			m_pageType = pageType;
			m_pageParms = pageParms;
			m_pageStatus = pageStatus;
			m_tag = tag;
			NeedRefreshQuery = true;//默认为需要刷新 
        }

        public StringDict PageParms
        {
            get
            {
                return m_pageParms;
            }
            set
            {
                m_pageParms = value;
            }
        }

        public int BizObjID
        {
            get
            {
                return m_bizObjID;
            }
            // Unlike the other argument classes, the business object ID here is writable, so a
            // handler can point the edit at a different object.
            set
            {
                m_bizObjID = value;
            }
        }

        public string PageStatus { get { return m_pageStatus;} }

        public int PageType { get { return m_pageType;} }

        public object Tag { get { return m_tag;} }

        /// <summary>
        /// Writable, unlike PageStatus and PageType, so a handler can clear it to skip the refresh
        /// that the constructor's default requests.
        /// </summary>
        public bool NeedRefreshQuery 
        {
            get
            {
                return m_needRefreshQuery;
            }
            set
            {
                m_needRefreshQuery = value;
            }
        }

		/// <summary>
		/// Null until a handler provides the edit page.
		/// </summary>
		public IPageApp EditPage
		{
			get
			{
				return m_editPage;
			}
			set
			{
				m_editPage = value;
			}
		}

		/// <summary>
		/// False until a handler sets it; the class itself never reads the flag.
		/// </summary>
		public bool Handled
		{
			get
			{
				return m_handled;
			}
			set
			{
				m_handled = value;
			}
		}
    }

	/// <summary>
	/// 考虑到不确定性, 未将 UIEventArgs 转变为 基于父类和子类
	/// </summary>
    public class UIOpenFieldEventArgs
    {
        /// <summary>
        /// Null until a handler assigns a field adapter.
        /// </summary>
        private IAdapterField m_fieldAdapter;
        private int m_bizObjID;
        private object m_tag;

        public UIOpenFieldEventArgs( int bizObjID, object tag )
        {
			m_bizObjID = bizObjID;
			m_tag = tag;
        }

        public int BizObjID { get { return m_bizObjID;} }

        public object Tag { get { return m_tag;} }
       
        public IAdapterField FieldAdapter
        {
            get
            {
                return m_fieldAdapter;
            }
            set
            {
                m_fieldAdapter = value;
            }
        }
        // The names the other version of the framework (the adapters, the edit presentation) reads these by.
        public IAdapterField Result { get { return this.FieldAdapter; } }
        /// <summary>
        /// Result and AdapterField both read FieldAdapter at call time and have no setters.
        /// </summary>
        public IAdapterField AdapterField { get { return this.FieldAdapter; } }
    }

	/// <summary>
	/// 考虑到不确定性, 未将 UIEventArgs 转变为 基于父类和子类
	/// </summary>
    public class UIOpenFilterEventArgs
    {
        private IAdapterCriteria m_criteriaAdapter;
        /// <summary>
        /// Independent of CriteriaAdapter; both start null and a handler may fill either or both.
        /// </summary>
        private IPageCriteria m_criteriaPage;
        private int m_bizObjID;
        private object m_tag;

        public UIOpenFilterEventArgs( int bizObjID, object tag )
        {
			m_bizObjID = bizObjID;
			m_tag = tag;
        }

        public int BizObjID { get { return m_bizObjID;} }

        public object Tag { get { return m_tag;} }
        
        public IAdapterCriteria CriteriaAdapter
        {
            get
            {
                return m_criteriaAdapter;
            }
            set
            {
                m_criteriaAdapter = value;
            }
        }

        public IPageCriteria CriteriaPage
        {
            get
            {
                return m_criteriaPage;
            }
            set
            {
                m_criteriaPage = value;
            }
        }
    }

	/// <summary>
	/// 考虑到不确定性, 未将 UIEventArgs 转变为 基于父类和子类
	/// </summary>
    public class UIOpenResultEventArgs
    {
        /// <summary>
        /// Null until a handler assigns a result adapter.
        /// </summary>
        private IAdapterResult m_resultAdapter;
        private int m_bizObjID;
        private object m_tag;

        public UIOpenResultEventArgs( int bizObjID, object tag )
        {
			m_bizObjID = bizObjID;
			m_tag = tag;
        }

        public int BizObjID { get { return m_bizObjID;} }

        public object Tag { get { return m_tag;} }
      
        public IAdapterResult ResultAdapter
        {
            get
            {
                return m_resultAdapter;
            }
            set
            {
                m_resultAdapter = value;
            }
        }
    }

	public class UIQueryPartlyShowMsgEventArgs
	{
		/// <summary>
		/// Always overwritten by the constructor, so a null argument leaves the message null rather
		/// than empty.
		/// </summary>
		private string m_queryPartlyMsg = "";
		private bool m_queryDone;

		public UIQueryPartlyShowMsgEventArgs( string queryPartlyMsg, bool bQueryDone)
		{
			m_queryPartlyMsg = queryPartlyMsg;
			// Lets a receiver tell an intermediate progress message (false) from the final one
			// (true).
			m_queryDone = bQueryDone;
		}

		public string QueryPartlyMsg { get { return m_queryPartlyMsg;} }

		public bool QueryDone { get { return m_queryDone;} }
	}

    /// <summary>The page's own handling that a plug-in may run or replace.</summary>
    public delegate void UIRefPageReturnMethod(UIRefPageReturnArgs e);

    /// <summary>
    /// 拉单带回参数
    ///  
    /// </summary>
    public class UIRefPageReturnArgs
    {
        private int m_billRelationID;
        private int m_sourceBDBillClassID;
        private byte m_sourceRedBillType;
        private int m_targetBDBillClassID;
        /// <summary>
        /// Stored as int although the second constructor takes a byte, so the value stays within 0
        /// to 255.
        /// </summary>
        private int m_targetRedBillType;
        private DataView m_relationSrcHeader;
        private DataView m_relationSrcDetail;
        private DataRow m_headerReturn;
        private DataTable m_detailReturn;
        private int m_returnChildIndex;

        public byte SourceRedBillType { get { return m_sourceRedBillType; } }
        public int SourceBDBillClassID { get { return m_sourceBDBillClassID; } }
        public int BillRelationID { get { return m_billRelationID; } }
        public DataView RelationSrcHeader { get { return m_relationSrcHeader; } }
        public DataView RelationSrcDetail { get { return m_relationSrcDetail; } }
        public DataRow HeaderReturn { get { return m_headerReturn; } }
        public DataTable DetailReturn { get { return m_detailReturn; } }
        /// <summary>
        /// The only writable member, starting at 0; the callback can change it.
        /// </summary>
        public int ReturnChildIndex { get { return m_returnChildIndex; } set { m_returnChildIndex = value; } }
        public int TargetBDBillClassID { get { return m_targetBDBillClassID; } }
        public int TargetRedBillType { get { return m_targetRedBillType; } }

        /// <summary>
        /// This constructor leaves TargetBDBillClassID, TargetRedBillType and ReturnChildIndex at
        /// 0.
        /// </summary>
        public UIRefPageReturnArgs(int iBillRelationID, int iSourceBDBillClassID, byte bytSourceRedBillType, DataView dvRelationSrcHeader, DataView dvRelationSrcDetail, DataRow drHeaderReturn, DataTable dtDetailReturn)
        {
            m_billRelationID = iBillRelationID;
            m_sourceBDBillClassID = iSourceBDBillClassID;
            m_sourceRedBillType = bytSourceRedBillType;
            m_relationSrcHeader = dvRelationSrcHeader;
            m_relationSrcDetail = dvRelationSrcDetail;
            m_headerReturn = drHeaderReturn;
            m_detailReturn = dtDetailReturn;
        }

        public UIRefPageReturnArgs(int iBillRelationID, int iSourceBDBillClassID, byte bytSourceRedBillType, int iTargetBDBillClassID, byte bytTargetRedBillType, DataView dvRelationSrcHeader, DataView dvRelationSrcDetail, DataRow drHeaderReturn, DataTable dtDetailReturn)
        {
            m_billRelationID = iBillRelationID;
            m_sourceBDBillClassID = iSourceBDBillClassID;
            m_sourceRedBillType = bytSourceRedBillType;
            // Byte widened to int on assignment.
            m_targetRedBillType = bytTargetRedBillType;
            m_targetBDBillClassID = iTargetBDBillClassID;
            m_relationSrcHeader = dvRelationSrcHeader;
            m_relationSrcDetail = dvRelationSrcDetail;
            m_headerReturn = drHeaderReturn;
            m_detailReturn = dtDetailReturn;
        }
        // The names the other version of the framework (the adapters, the edit presentation) reads these by.
        public int RelationID { get { return this.BillRelationID; } }
        public int BDBillClassID { get { return this.SourceBDBillClassID; } }
        public byte RedBillType { get { return this.SourceRedBillType; } }
        /// <summary>
        /// TargetFilters and MainConfig both return RelationSrcHeader; SourceFilters and
        /// EntityConfig both return RelationSrcDetail.
        /// </summary>
        public DataView TargetFilters { get { return this.RelationSrcHeader; } }
        public DataView SourceFilters { get { return this.RelationSrcDetail; } }
        /// <summary>
        /// TargetRow and MainRow both return HeaderReturn; TargetParm and EntityRead both return
        /// DetailReturn.
        /// </summary>
        public DataRow TargetRow { get { return this.HeaderReturn; } }
        public DataTable TargetParm { get { return this.DetailReturn; } }
        public DataView MainConfig { get { return this.RelationSrcHeader; } }
        public DataView EntityConfig { get { return this.RelationSrcDetail; } }
        public DataTable EntityRead { get { return this.DetailReturn; } }
        public DataRow MainRow { get { return this.HeaderReturn; } }
        /// <summary>
        /// Read-only view of ReturnChildIndex; set the value through ReturnChildIndex and it shows
        /// here.
        /// </summary>
        public int DetailIndex { get { return this.ReturnChildIndex; } }
    }
}
