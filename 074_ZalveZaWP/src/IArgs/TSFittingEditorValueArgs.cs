/*
 * Reports a value picked in a fitting editor: its id, code and name, plus the lock position and
 * door fan name it applies to. All five values come from the constructor and have no setters, so
 * handlers cannot change what they receive.
 */
using ZalveZa.DoorDesign;

namespace ZalveZa.WP.IArgs
{
    public class TSFittingEditorValueArgs
    {
        private long _EditorValueID;
        private string _EditorValueCode;
        private string _EditorValueName;
        private enLockPositionType _LockPositionType;
        private enDoorFanNameType _DoorFanNameType;
        public long EditorValueID
        {
            get { return _EditorValueID; }
        }
        public string EditorValueCode
        {
            get { return _EditorValueCode; }
        }
        public string EditorValueName
        {
            get { return _EditorValueName; }
        }
        public enDoorFanNameType DoorFanNameType
        {
            get { return _DoorFanNameType; }
        }
        public enLockPositionType LockPositionType
        {
            get { return _LockPositionType; }
        }
        /// <summary>
        /// Code and name are both strings, so passing them in the wrong order compiles and goes
        /// unnoticed; the order is id, code, name. The two enums have different types, so swapping
        /// them will not compile.
        /// </summary>
        public TSFittingEditorValueArgs(long lEditorValueID, string strEditorValueCode, string strEditorValueName, enLockPositionType eLockPositionType, enDoorFanNameType eDoorFanNameType)
        {
            _EditorValueID = lEditorValueID;
            _EditorValueCode = strEditorValueCode;
            _EditorValueName = strEditorValueName;
            _LockPositionType = eLockPositionType;
            _DoorFanNameType = eDoorFanNameType;
        }
    }
}
