using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using System.Data;
using System.Runtime.CompilerServices;
using CYSAREX.Data.Contants;
using ZalveZa.UIControl;
using ZalveZa.IAdapter;
using ZalveZa.BaseType;
using ZalveZa.ReportPreview;
using ZalveZa.BizObj;
using ZalveZa.Helper;
using ZalveZa.Constants;
using ZalveZa.BaseForm;
using CYSAREX.DWPUB.Contants;
using CYSAREX.Common;
using ZalveZa.AppConfig;
using ZalveZa.Plugin;

namespace ZalveZa.Presentation
{
    /// <summary>
    /// Immutable request for one query run: the two criteria objects plus the page to land on. The
    /// criteria are held as object and reach the query code unchanged.
    /// </summary>
    public class PerformQueryEventArgs : EventArgs
    {
        /// <summary>
        /// The three paging values are stored independently. Nothing here checks that aToPageIndex
        /// is in range or that aToFirstPage and aToLastPage are not both true, so the consumer
        /// decides which takes precedence.
        /// </summary>
        public PerformQueryEventArgs(object aFieldsCriteria, object aGridCriteria, int aToPageIndex, bool aToFirstPage, bool aToLastPage)
        {
            mFieldsCriteria = aFieldsCriteria;
            mGridCriteria = aGridCriteria;
            mToPageIndex = aToPageIndex;
            mToFirstPage = aToFirstPage;
            mToLastPage = aToLastPage;
        }

        private object mFieldsCriteria;

        public object FieldsCriteria
        {
            get { return mFieldsCriteria; }
        }

        private object mGridCriteria;

        public object GridCriteria
        {
            get { return mGridCriteria; }
        }
        private int mToPageIndex;

        public int ToPageIndex
        {
            get { return mToPageIndex; }
        }
        private bool mToFirstPage;

        public bool ToFirstPage
        {
            get { return mToFirstPage; }
        }
        private bool mToLastPage;

        public bool ToLastPage
        {
            get { return mToLastPage; }
        }
    }

    /// <summary>
    /// Carries only the mode of the query whose partial-result message is being shown, so a handler
    /// can vary the message by mode.
    /// </summary>
    public class UIQueryPartlyShowMsgEventArgs : EventArgs
    {
        public UIQueryPartlyShowMsgEventArgs(enQueryMode aQueryType)
        {
            mQueryType = aQueryType;
        }

        private enQueryMode mQueryType;

        public enQueryMode QueryType
        {
            get { return mQueryType; }
        }

    }

    /// <summary>
    /// Mutable on purpose: the handler fills in SPType and SelectType, and the raiser reads them
    /// back afterwards. If no handler writes them, both stay at the int default of 0.
    /// </summary>
    public class GetQuerySelectOrSPTypeEventArgs : EventArgs
    {
        #region private fields

        private int mSPType;
        private int mSelectType;

        #endregion

        #region public properties

        public int SPType
        {
            get { return mSPType; }
            set { mSPType = value; }
        }

        public int SelectType
        {
            get { return mSelectType; }
            set { mSelectType = value; }
        }

        #endregion
    }
}
