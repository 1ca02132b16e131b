using System.Collections.Generic;

namespace ZalveZa.Report
{
    /// <summary>
    /// A class that contains a ReportItemsType object and can be placed on a report
    /// </summary>
    public class PageContainer : ReportItemBase, IReportItemContainer, IHaveHeightNode
    {
        ///<summary>
        /// <para>
        /// Identifies the items contained in the page. These can be any
        /// report items, except for PageSection and Body.
        /// </para>        
        ///</summary>
        private ReportItemsType _ReportItems;
        /// <summary>
        /// Setting a new collection records an undo entry holding the old one, then re-parents the
        /// new one under this container and hands it the same undo engine so its own edits join
        /// this container's history.
        /// </summary>
        public ReportItemsType ReportItems
        {
            get { return _ReportItems; }
            set
            {
                AddEvaluateUndoUnit("ReportItems", value, _ReportItems);
                _ReportItems = value;
                if (_ReportItems != null)
                {
                    _ReportItems.ParentNode = this;
                    _ReportItems.Owner = this;
                    _ReportItems.UndoEngine = UndoEngine;
                }
            }
        }

        /// <summary>
        /// Restores the field directly rather than through the property, so undoing records no new
        /// undo entry and does not re-parent the restored collection.
        /// </summary>
        public override void Undo(ChangeAction action)
        {
            base.Undo(action);
            switch (action.MemberName)
            {
                case "ReportItems":
                    _ReportItems = (ReportItemsType)action.LastMember;
                    break;
            }
        }

        private Report _Report;
        /// <summary>
        /// Report that contains this element
        /// </summary>
        public Report Report
        {
            get
            {
                return _Report;
            }
            set
            {
                _Report = value;
                // A null report keeps whatever undo engine was already assigned.
                if (_Report != null)
                    this.UndoEngine = _Report.UndoEngine;
            }
        }

        /// <summary>
        /// Pushes every new undo engine down to the contained items, so a Report assigned after the
        /// items still shares one history with them.
        /// </summary>
        public override UndoEngine UndoEngine
        {
            get
            {
                return base.UndoEngine;
            }
            set
            {
                base.UndoEngine = value;
                if (_ReportItems != null)
                    _ReportItems.UndoEngine = this.UndoEngine;
            }
        }

        /// <summary>
        /// Returns a fresh list on each call; adding to it does not change the container.
        /// </summary>
        public override List<IReportNode> ChildNodes
        {
            get
            {
                List<IReportNode> nodes = new List<IReportNode>();
                if (ReportItems != null)
                    nodes.Add(ReportItems);
                return nodes;
            }
        }

        /// <summary>
        /// A new PageContainer instance     
        /// </summary>
        public PageContainer()
        {
            _Created = true;
        }
    }
}
