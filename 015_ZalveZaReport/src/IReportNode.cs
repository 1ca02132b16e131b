/*
 * Links report nodes into a tree through a settable parent and a child list. A separate contract
 * covers items that undo and redo changes through an UndoEngine.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Web.UI.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Resources;

namespace ZalveZa.Report
{
    public interface IReportNode : IChinesize
    {
        IReportNode ParentNode { get; set; }
        /// <summary>
        /// The list has only a getter, so callers add or remove children through the returned list
        /// instead of replacing it.
        /// </summary>
        List<IReportNode> ChildNodes { get; }
    }

    public interface IUndoUnitItem
    {
        UndoEngine UndoEngine { get; }
        void Undo(ChangeAction action);
        void Redo(ChangeAction action);
    }
}
