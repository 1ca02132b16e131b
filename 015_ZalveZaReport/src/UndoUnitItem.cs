/*
 * A base for objects whose property and collection changes are sent to an UndoEngine as UndoUnits,
 * each wrapping a ChangeAction and the item itself. The three Add… helpers share one guard. Redo
 * turns an action into its inverse and hands it to the virtual Undo, so a subclass only needs to
 * implement Undo.
 */
using System;
using System.Runtime.Serialization;

namespace ZalveZa.Report
{
    [Serializable]
    public class UndoUnitItem : IUndoUnitItem, ISerializable
    {
        protected bool _Created;
        private UndoEngine undoEngine;
        private IUndoUnitItem _Item;
        private bool _Serializing;

        protected bool Serializing
        {
            get
            {
                return _Serializing;
            }
            set
            {
                _Serializing = value;
            }
        }

        public IUndoUnitItem Item
        {
            get
            {
                return _Item;
            }
        }

        public bool Created
        {
            get
            {
                return _Created;
            }
        }

        public UndoUnitItem()
        {
            // Each UndoUnit created by the helpers is tied to this object through _Item.
            _Item = this;
            // Starts false so changes made while an object is being built are not recorded;
            // subclasses set it to true once ready, as ReportItemBase does.
            _Created = false;
        }

        public virtual UndoEngine UndoEngine
        {
            get
            {
                return undoEngine;
            }
            set
            {
                undoEngine = value;
            }
        }

        public virtual void Undo(ChangeAction action)
        {
        }

        protected virtual void AddEvaluateUndoUnit(string name, object newValue, object lastValue)
        {
            // Nothing is recorded while serializing, before Created is true, without an engine, or
            // while an undo is running; the last check stops Undo's own assignments from being
            // recorded again.
            if (_Serializing || !_Created || undoEngine == null || undoEngine.UndoingInProcess) return;
            ChangeAction action = ChangeAction.BuildEvaluateAction(name, newValue, lastValue);
            UndoUnit unit = new UndoUnit(action, _Item);
            undoEngine.AddUndoUnit(unit);
        }

        protected virtual void AddAddUndoUnit(string name, object newValue, int index)
        {
            if (_Serializing || !_Created || undoEngine == null || undoEngine.UndoingInProcess) return;
            ChangeAction action = ChangeAction.BuildAddAction(name, newValue, index);
            UndoUnit unit = new UndoUnit(action, _Item);
            undoEngine.AddUndoUnit(unit);
        }

        protected virtual void AddRemoveUndoUnit(string name, object lastValue, int index)
        {
            if (_Serializing || !_Created || undoEngine == null || undoEngine.UndoingInProcess) return;
            ChangeAction action = ChangeAction.BuildRemoveAction(name, lastValue, index);
            UndoUnit unit = new UndoUnit(action, _Item);
            undoEngine.AddUndoUnit(unit);
        }

        /// <summary>
        /// Worked example: a Height change from 2cm to 3cm is Evaluate(new 3, last 2), and Undo
        /// restores 2. Redo swaps the values into Evaluate(new 2, last 3), so Undo then sets 3. An
        /// Add is redone through a Remove carrying the same value and index, and a Remove through
        /// an Add.
        /// </summary>
        public virtual void Redo(ChangeAction action)
        {
            ChangeAction redoAction = null;
            switch (action.ActionType)
            {
                case ChangeActionType.Add:
                    redoAction = ChangeAction.BuildRemoveAction(action.MemberName, action.NewMember, action.Index);
                    break;
                case ChangeActionType.Evaluate:
                    redoAction = ChangeAction.BuildEvaluateAction(action.MemberName, action.LastMember, action.NewMember);
                    break;
                case ChangeActionType.Remove:
                    redoAction = ChangeAction.BuildAddAction(action.MemberName, action.LastMember, action.Index);
                    break;
            }
            Undo(redoAction);
        }

        #region ISerializable 成员

        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
        }

        #endregion
    }
}
