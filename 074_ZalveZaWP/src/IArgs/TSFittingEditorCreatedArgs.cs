/*
 * Describes a newly created fitting editor by its lock position, door fan name and leaf active
 * type, all given at construction. Handlers can also set a custom criteria string, which starts
 * null. Every property has a setter, so handlers may change the three enum values as well.
 */
using ZalveZa.DoorDesign;

namespace ZalveZa.WP.IArgs
{
    public class TSFittingEditorCreatedArgs
    {
        private string _CustomCriteria;
        private enLockPositionType _LockPositionType;
        private enDoorFanNameType _DoorFanNameType;
        private enLeafActiveType _LeafActiveType;
        public string CustomCriteria
        {
            get { return _CustomCriteria; }
            set { _CustomCriteria = value; }
        }
        public enLeafActiveType LeafActiveType
        {
            get { return _LeafActiveType; }
            set { _LeafActiveType = value; }
        }
        public enLockPositionType LockPositionType
        {
            get { return _LockPositionType; }
            set { _LockPositionType = value; }
        }
        public enDoorFanNameType DoorFanNameType
        {
            get { return _DoorFanNameType; }
            set { _DoorFanNameType = value; }
        }
        /// <summary>
        /// Takes the enums in the order lock position, door fan name, leaf active type. This
        /// differs from the property order, so callers must follow the parameter list.
        /// </summary>
        public TSFittingEditorCreatedArgs(enLockPositionType eLockPositionType, enDoorFanNameType eDoorFanNameType, enLeafActiveType eLeafActiveType)
        {
            _LockPositionType = eLockPositionType;
            _DoorFanNameType = eDoorFanNameType;
            _LeafActiveType = eLeafActiveType;
        }
    }
}
