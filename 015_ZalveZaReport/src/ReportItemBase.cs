/*
 * A report node base that keeps Height, Width and Style under undo: each setter records the change
 * through the inherited undo helpers, and Undo writes the previous value straight back to its
 * field. Chinesize and DeChinesize pass through to ChildNodes, which is empty here, so derived
 * nodes that have children supply the recursion by overriding ChildNodes.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using ZalveZa.Report.Util;
using System.Runtime.Serialization;

namespace ZalveZa.Report
{
    [Serializable]
    public class ReportItemBase : UndoUnitItem, IReportNode, IChinesize, ISerializable
    {
        private ReportItemBase _Parent;
        private IReportNode _ParentNode;
        private StyleType _Style;
        private Unit _Height;
        private Unit _Width;

        public override void Undo(ChangeAction action)
        {
            // Fields are set directly rather than through the setters, so restoring a value
            // records no new undo unit.
            base.Undo(action);
            switch (action.MemberName)
            {
                case "Height":
                    _Height = (Unit)action.LastMember;
                    break;
                case "Width":
                    _Width = (Unit)action.LastMember;
                    break;
                case "Style":
                    _Style = (StyleType)action.LastMember;
                    break;
            }
        }

        public ReportItemBase Parent
        {
            get { return _Parent; }
            set { _Parent = value; }
        }

        public override UndoEngine UndoEngine
        {
            get
            {
                return base.UndoEngine;
            }
            set
            {
                base.UndoEngine = value;
                // Keeps the style on the same engine as its owner; the Style setter does the same,
                // so the two can be assigned in either order.
                if (_Style != null) _Style.UndoEngine = base.UndoEngine;
            }
        }
        #region IReportNode 成员
        public IReportNode ParentNode
        {
            get
            {
                return _ParentNode;
            }
            set
            {
                _ParentNode = value;
            }
        }

        public virtual System.Collections.Generic.List<IReportNode> ChildNodes
        {
            get
            {
                // Returns a new empty list on each call, since a leaf node has nothing to recurse
                // into.
                return new List<IReportNode>();
            }
        }
        #endregion

        #region --属性--

        public StyleType Style
        {
            get { return _Style; }
            set
            {
                AddEvaluateUndoUnit("Style", value, _Style);
                _Style = value;
                if (_Style != null) _Style.UndoEngine = base.UndoEngine;
            }
        }

        public virtual Unit Height
        {
            get
            {
                // A negative stored value is reported as Unit.Empty.
                if (_Height.Value < 0)
                    return Unit.Empty;
                return _Height;
            }
            set
            {
                // Values are stored in centimetres, and the undo unit records the converted value
                // beside the previous one, so Undo and Redo restore centimetre values.
                Unit newValue = UnitUtil.ConvertToCm(value);
                AddEvaluateUndoUnit("Height", newValue, _Height);
                _Height = newValue;
            }
        }

        public virtual Unit Width
        {
            get
            {
                if (_Width.Value < 0)
                    return Unit.Empty;
                return _Width;
            }
            set
            {
                Unit newValue = UnitUtil.ConvertToCm(value);
                AddEvaluateUndoUnit("Width", newValue, _Width);
                _Width = newValue;
            }
        }

        #endregion --属性 End--

        public ReportItemBase()
        {
            // Runs after the UndoUnitItem constructor has set _Created to false, so property
            // changes made after this point can be recorded.
            _Created = true;
        }

        #region ISerializable 成员

        public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
        }

        #endregion

        public virtual void Chinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (IReportNode childNode in ChildNodes)
            {
                childNode.Chinesize(expressionTranslate, dataSetName);
            }
        }

        public virtual void DeChinesize(ExpressionTranslate expressionTranslate, string dataSetName)
        {
            foreach (IReportNode childNode in ChildNodes)
            {
                childNode.DeChinesize(expressionTranslate, dataSetName);
            }
        }
    }
}
