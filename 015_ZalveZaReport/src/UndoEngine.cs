/*
 * Keeps a bounded history of undoable edits in a circular buffer of 100 groups and replays them
 * backwards or forwards. Callers report each change as an UndoUnit through AddUndoUnit. Between
 * BeginUndoGroup and EndUnodGroup the units collect in one pending group, which EndUnodGroup then
 * pushes into the ring. Undo and Redo move _CurrentIndex back and forth and call each unit's item,
 * while _Count and _UndoneCount track the stored and undone groups. _Opening gates recording, and
 * _Undoing stops the item calls made during replay from being recorded as new units.
 */
using System;
using System.Collections.Generic; 
using System.Web.UI.WebControls; 
 
using ZalveZa.Report.Util; 

namespace ZalveZa.Report
{
	public class UndoEngine
	{
		public event EventHandler UndoUnitGroupsChanged; 

		public event EventHandler Undone; 

		public event EventHandler Redone; 

		/// <summary>
		/// Ring capacity, set to 100 by the constructor; pushing past it overwrites the oldest
		/// slot.
		/// </summary>
		private readonly int MaxUndoUnitCount;
		private UndoUnitGroup[] _UndoUnitGroups; 
		/// <summary>
		/// Slot of the newest group that is not undone, or -1 before anything is pushed; pushes
		/// wrap it within 0 to MaxUndoUnitCount - 1.
		/// </summary>
		private int _CurrentIndex; 
		/// <summary>
		/// Number of stored groups, done and undone together, capped at MaxUndoUnitCount.
		/// </summary>
		private int _Count; 
		/// <summary>
		/// Number of groups just after _CurrentIndex that are undone and can still be redone; the
		/// next push drops them.
		/// </summary>
		private int _UndoneCount;
		/// <summary>
		/// True while Undo or Redo replays units, so CanUndo and CanRedo return false and
		/// AddUndoUnit ignores changes made by the replay.
		/// </summary>
		private bool _Undoing; 

		/// <summary>
		/// True from BeginUndoGroup until a successful EndUnodGroup; while it is set, units go into
		/// _UndoUnitGroup instead of the ring.
		/// </summary>
		private bool _UndoGrouping;
		private UndoUnitGroup _UndoUnitGroup;

		private bool _Opening;
		/// <summary>
		/// When true, which is the default, a unit added outside a group is dropped, so only
		/// grouped changes reach the history.
		/// </summary>
		private bool _GroupsOnly; 

		public UndoUnitGroup[] UndoUnitGroups
		{
			// Walks back from _CurrentIndex and fills the array from its end, giving the done
			// groups oldest first. For example, with _CurrentIndex 1 and three done groups it
			// reads slots 1, 0 and 99 and returns them as 99, 0, 1.
			get
			{
				int index;
				int count = _Count - _UndoneCount;
				UndoUnitGroup[] groups = new UndoUnitGroup[count];
				for (int i = 0; i < count; i++)
				{
					index = _CurrentIndex - i;
					if (index < 0)
					{
						index += MaxUndoUnitCount;
					}
					groups[count - i - 1] = _UndoUnitGroups[index];
				}
				return groups;
			}
		}

		public UndoUnitGroup[] RodoUnitGroups
        {
            // Starts at the slot after _CurrentIndex and wraps past 99 to 0, so the groups come
            // back in the order Redo would apply them.
            get
            {
                int index;
                UndoUnitGroup[] groups = new UndoUnitGroup[_UndoneCount];
                for (int i = 0; i < _UndoneCount; i++)
                {
                    index = _CurrentIndex + 1 + i;
                    if (index >= MaxUndoUnitCount)
                    {
                        index -= MaxUndoUnitCount;
                    }
                    groups[i] = _UndoUnitGroups[index];
                }
                return groups;
            }
        }

		public bool GroupsOnly
		{
			get
			{
				return _GroupsOnly;
			}
			set
			{
				_GroupsOnly = value;
			}
		}

		public bool UndoingInProcess
		{
			get
			{
				return _Undoing;
			}
		}

		public void Open()
		{
			_Opening = true;
		}

		public void Close()
		{
			_Opening = false;
		}


		public bool IsOpen
		{
			get
			{
				return _Opening;
			}
		}

		public UndoEngine()
		{
			MaxUndoUnitCount = 100;
			_CurrentIndex = -1;
			_UndoUnitGroups = new UndoUnitGroup[MaxUndoUnitCount];
			_Count = 0;
			_UndoneCount = 0;
			_Opening = true;
			_GroupsOnly = true;
		}

		public void Undo()
		{
			if (CanUndo)
			{
				_Undoing = true;
				// A value of -1 here means the previous group wrapped to the last slot. After
				// undoing the group in slot 0, the next Undo reads slot 99.
				if (_CurrentIndex == -1)
				{
					_CurrentIndex = MaxUndoUnitCount - 1;
				}
				UndoUnitGroup group = _UndoUnitGroups[_CurrentIndex];
				// Units replay in the order they were added; a null unit or a unit without an item
				// is skipped.
				foreach (UndoUnit unit in group)
				{ 
					if (unit != null && 
						unit.UndoUnitItem != null)
						unit.UndoUnitItem.Undo(unit.ChangeAction);
				}
				_CurrentIndex--;
				_UndoneCount++;
				_Undoing = false;

				if (Undone != null)
					Undone(this, EventArgs.Empty); 
			}
		}

		public void Redo()
		{
			if (CanRedo)
			{
				_Undoing = true;
				// Steps forward to the first undone slot, wrapping from 99 back to 0.
				_CurrentIndex++;
				if (_CurrentIndex == MaxUndoUnitCount)
				{
					_CurrentIndex = 0;
				}
				UndoUnitGroup group = _UndoUnitGroups[_CurrentIndex];
				foreach (UndoUnit unit in group)
				{
					if (unit != null && 
						unit.UndoUnitItem != null)
						unit.UndoUnitItem.Redo(unit.ChangeAction);
				}
				_UndoneCount--;
				_Undoing = false;

				if (Redone != null)
					Redone(this, EventArgs.Empty); 
			}
		}

		public bool CanUndo
		{
			get
			{
				// Undo is possible while at least one stored group is not yet undone. For example,
				// with _Count 3 and _UndoneCount 3 it returns false.
				if (_Count == 0 || _Undoing)
				{
					return false;
				}
				return (_UndoneCount != _Count);
			}
		}

		public bool CanRedo
		{
			get
			{
				if (_Count == 0 || _Undoing)
				{
					return false;
				}
				return _UndoneCount != 0;
			}
		}

		public bool IsEmpty
		{
			get
			{
				return _Count == 0;
			}
		}

		/// <summary>
		/// Units of different types are both converted with UnitUtil.ConvertToCm and compared after
		/// rounding to 5 decimals. Strings compare by value, and anything else, including boxed
		/// numbers, compares by reference.
		/// </summary>
		public bool EqualObjects(object a, object b)
		{
			if (a is Unit && b is Unit)
			{
				Unit unitA = (Unit)a;
				Unit unitB = (Unit)b;
				if (unitA.Type != unitB.Type)
				{
					unitA = UnitUtil.ConvertToCm(unitA);
					unitB = UnitUtil.ConvertToCm(unitB);
				}
				double valueA = Math.Round(unitA.Value, 5);
				double valueB = Math.Round(unitB.Value, 5);
				return valueA == valueB;
			}
			else if (a is string && b is string)
			{
				return ((string)a == (string)b);
			}
			else
			{
				return a == b;
			}
		}

		public void AddUndoUnit(UndoUnit undoUnit)
		{
			// Nothing is recorded while the engine is closed, during replay, or when the old and
			// new values count as equal under EqualObjects.
			if (!_Opening || _Undoing ||
				EqualObjects(undoUnit.ChangeAction.LastMember,
					undoUnit.ChangeAction.NewMember))
			{
				return;
			}

			// Inside a group, a repeated Evaluate on the same item and member only updates the
			// existing unit's NewMember. Its original LastMember stays, so undo restores the value
			// from before the whole group. An Add or Remove match is still appended.
			if (_UndoGrouping)
			{
				bool bFound = false;
				ChangeActionType actionType = ChangeActionType.Add;
				foreach (UndoUnit unit in _UndoUnitGroup)
				{
					if (unit.ChangeAction.ActionType == undoUnit.ChangeAction.ActionType &&
						unit.UndoUnitItem == undoUnit.UndoUnitItem &&
						unit.ChangeAction.MemberName == undoUnit.ChangeAction.MemberName)
					{
						bFound = true;
						actionType = unit.ChangeAction.ActionType;
						switch (unit.ChangeAction.ActionType)
						{
							case ChangeActionType.Evaluate:
								unit.ChangeAction.NewMember = undoUnit.ChangeAction.NewMember;
								break;
						}
						break;
					}
				}

				if (!bFound || 
					actionType != ChangeActionType.Evaluate)
				{
					_UndoUnitGroup.Add(undoUnit);
				}
			}
			else
			{
				if (_GroupsOnly)
				{
					return;
				}

				// Outside a group, with GroupsOnly off, each unit becomes its own one-unit group
				// in the next ring slot.
				_CurrentIndex++;
				if(_CurrentIndex == MaxUndoUnitCount)
				{
					_CurrentIndex = 0;
				}
				UndoUnitGroup group = new UndoUnitGroup(null);
				group.Add(undoUnit); 
				_UndoUnitGroups[_CurrentIndex] = group;
				_Count++;
				// Pushing after undos discards the redo tail. For example, _Count 5 with 2 undone
				// becomes 6 and then 4, because the new group took the first undone slot.
				if (_UndoneCount > 0)
				{
					_Count = _Count - _UndoneCount;
					_UndoneCount = 0;
				}
				if (_Count > MaxUndoUnitCount)
				{
					_Count = MaxUndoUnitCount;
				}
			}
		}

		/// <summary>
		/// Removes the group at _CurrentIndex and steps back, wrapping -1 to 99. It does nothing
		/// while the engine is closed or the history is empty.
		/// </summary>
		public void DiscardUndoUnit()
		{
			if (!_Opening)
			{
				return;
			}

			if (_Count == 0)
			{
				return;
			}
			_UndoUnitGroups[_CurrentIndex] = null;
			_CurrentIndex--;
			if (_CurrentIndex == -1)
			{
				_CurrentIndex = MaxUndoUnitCount - 1;
			}
			_Count--;
		}

		/// <summary>
		/// Starts a fresh pending group and replaces any group that was never ended.
		/// </summary>
		public void BeginUndoGroup(string name)
		{
			_UndoGrouping = true;
			_UndoUnitGroup = new UndoUnitGroup(name);
		}

		public void EndUnodGroup()
		{
			EndUnodGroup(true);
		}

		/// <summary>
		/// A missing or empty pending group returns early with _UndoGrouping still set, so later
		/// units keep collecting into that group.
		/// </summary>
		public void EndUnodGroup(bool keepChanged)
		{
			if (_UndoUnitGroup == null)
			{
				return;
			}

			if (_UndoUnitGroup.Count == 0)
			{
				return;
			}

			_CurrentIndex++;
			if (_CurrentIndex == MaxUndoUnitCount)
			{
				_CurrentIndex = 0;
			}
			_UndoUnitGroups[_CurrentIndex] = _UndoUnitGroup;
			_Count++;

			if (_UndoneCount > 0)
			{
				_Count = _Count - _UndoneCount;
				_UndoneCount = 0;
			}

			if (_Count > MaxUndoUnitCount)
			{
				_Count = MaxUndoUnitCount;
			}

			_UndoGrouping = false;
			_UndoUnitGroup = null;

			// This event is raised only here, so single units pushed by AddUndoUnit do not raise
			// it.
			if (UndoUnitGroupsChanged != null)
				UndoUnitGroupsChanged(this, EventArgs.Empty); 
		}
	}

	/// <summary>
	/// Pairs one ChangeAction with the item that UndoEngine calls with that action on Undo and
	/// Redo.
	/// </summary>
	public class UndoUnit
	{
		private ChangeAction _ChangeAction;

		public ChangeAction ChangeAction
		{
			get
			{
				return _ChangeAction;
			}
		}

		private IUndoUnitItem _Item;

		public IUndoUnitItem UndoUnitItem
		{
			get
			{
				return _Item;
			}
		}

		public UndoUnit(ChangeAction changeAction, IUndoUnitItem item)
		{
			_ChangeAction = changeAction;
			_Item = item;
		}
	}

	/// <summary>
	/// Records one change to a named member: its action type, the new and previous values, and an
	/// index.
	/// </summary>
	public class ChangeAction
	{
		private string _MemberName;

		public string MemberName
		{
			get
			{
				return _MemberName;
			}
			set
			{
				_MemberName = value;
			}
		}

		private object _NewMember;

		public object NewMember
		{
			get
			{
				return _NewMember;
			}
			set
			{
				_NewMember = value;
			}
		}

		private object _LastMember;

		public object LastMember
		{
			get
			{
				return _LastMember;
			}
			set
			{
				_LastMember = value;
			}
		}

		private int _Index;

		public int Index
		{
			get
			{
				return _Index;
			}
			set
			{
				_Index = value;
			}
		}

		private ChangeActionType _ActionType;

		public ChangeActionType ActionType
		{
			get
			{
				return _ActionType;
			}
		}
		 
		protected ChangeAction(string memberName, 
			ChangeActionType actionType, object newMember, 
			object lastMember,
			int index)
		{
			_MemberName = memberName;
			_ActionType = actionType;
			_NewMember = newMember;
			_LastMember = lastMember;
			_Index = index;
		}

		/// <summary>
		/// Add actions leave LastMember null and Remove actions leave NewMember null, so
		/// EqualObjects treats an Add or Remove of a non-null value as a real change.
		/// </summary>
		public static ChangeAction BuildAddAction(
			string memberName, object newMember, int index)
		{
			return new ChangeAction(memberName, 
				ChangeActionType.Add, newMember, null, index); 
		}

		public static ChangeAction BuildRemoveAction(
			string memberName, object lastMember, int index)
		{
			return new ChangeAction(memberName, 
				ChangeActionType.Remove, null, lastMember, index); 
		}

		public static ChangeAction BuildEvaluateAction(
			string memberName, object newMember, object lastMember)
		{
			// Evaluate actions always use index -1.
			return new ChangeAction(memberName,
				ChangeActionType.Evaluate, newMember, lastMember, -1); 
		}
	}

	/// <summary>
	/// A list of units replayed together as one undo step; groups pushed directly by AddUndoUnit
	/// get a null name.
	/// </summary>
	public class UndoUnitGroup:List<UndoUnit>
	{
		private string _Name;

		private string Name
		{
			get
			{
				return _Name;
			}
		}

		public UndoUnitGroup(string name)
		{
			_Name = name;
		}
	}
}
