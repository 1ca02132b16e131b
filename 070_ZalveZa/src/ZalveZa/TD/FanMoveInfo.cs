/*
 * Tracks the animation state of a movable fan (a travelled distance) and of a rotating fan (an
 * opening angle), each running from zero out to a limit and back. Each setter takes the next value
 * from a caller and flips the direction flag at the limit or at zero. FanRotateInfo can also
 * switch between two opening directions, and each direction has its own angle limit.
 */
namespace ZalveZa.TD
{
    /// <summary>
    /// 可移动窗扇相移信息
    /// </summary>
    public class FanMoveInfo
    {
        //能移动的极限
        public float AllowMoveValue;

        /// <summary>
        /// 是否向前移动
        /// </summary>
        public bool IsMoveForword;


        /// <summary>
        /// Backing value for MovedValue. The setter clamps it only at the turning points, to
        /// AllowMoveValue or to 0, and flips IsMoveForword there.
        /// </summary>
        private float mMovedValue;
        /// <summary>
        /// 已经移动过
        /// </summary>
        public float MovedValue
        {
            get { return mMovedValue;}
            set
            {
                // Moving backward: a value at or below 0 is stored as 0 and turns the fan forward
                // again. Any positive value is stored as given.
                if (!IsMoveForword)
                {
                    if (value <= 0)
                    {
                        mMovedValue = 0;
                        IsMoveForword = true;
                    }
                    else
                    {
                        mMovedValue = value;
                    }
                }
                else
                {
                    // Moving forward: a value past the limit stores the limit itself and reverses
                    // direction. With AllowMoveValue 100, setting 120 stores 100 and clears
                    // IsMoveForword. A later 90 is stored as 90, and -5 then stores 0 and sets the
                    // flag again.
                    if (value > AllowMoveValue)
                    {
                        mMovedValue = AllowMoveValue;
                        IsMoveForword = false;
                        return;
                    }

                    mMovedValue = value;
                }
            }
        }

        /// <summary>
        /// A new instance starts moving forward from 0 toward the given limit.
        /// </summary>
        public FanMoveInfo(float fAllowMoveValue)
        {
            IsMoveForword = true;
            AllowMoveValue = fAllowMoveValue;

        }
    }

    /// <summary>
    /// 可旋转窗扇相移信息
    /// </summary>
    public class FanRotateInfo
    {

        /// <summary>
        /// 左右旋转方向的最大移动值
        /// </summary>
        public float AllowLRRotateAngle;
        /// <summary>
        /// 上下旋转方向的最大移动值
        /// </summary>
        public float AllowTBRotateAngle;


        /// <summary>
        /// Backing value of RotatedAngle. Unlike MovedValue it is stored as given, even past the
        /// limit or below zero; the limit only decides when the direction flips.
        /// </summary>
        private float mRotateAngle;
        /// <summary>
        /// 已经移动过 大于0
        /// </summary>
        public float RotatedAngle
        {
            get { return mRotateAngle; }
            set
            {
                // The limit follows the current direction: Left and Right use AllowLRRotateAngle,
                // and every other open type uses AllowTBRotateAngle.
                float UseMaxValue = 0;

                //上下和左右旋转方向
                if (mCurrentOpenType == ZalveZa.DoorDesign.enCasementOpenType.Left ||
                    mCurrentOpenType == ZalveZa.DoorDesign.enCasementOpenType.Right)
                {
                    UseMaxValue = AllowLRRotateAngle;
                }
                else
                {
                    UseMaxValue = AllowTBRotateAngle;
                }

                if (IsRotateForword)
                {
                    // Reaching or passing the limit reverses direction, but the angle itself is
                    // not clamped.
                    if (value >= UseMaxValue)
                    {
                        IsRotateForword = false;
                    }
                }
                else
                {
                    if (value <= 0)
                    {
                        // Back at 0, a fan built from a combined type such as LeftTop swaps
                        // between its side direction and its hidden top or bottom direction, so
                        // open cycles alternate. With LR 90 and TB 15: open Left to 90, close to
                        // 0, switch to Top, open to 15, close to 0, then back to Left.
                        if (mTBHideOpenType != ZalveZa.DoorDesign.enCasementOpenType.None)
                        {
                            if (mCurrentOpenType == mOriOpenType)
                            {
                                mCurrentOpenType = mTBHideOpenType;
                            }
                            else
                            {
                                mCurrentOpenType = mOriOpenType;
                            }
                        }
                        IsRotateForword = true;
                    }
                }

                // Stored after any direction change, so the next set is compared against the
                // possibly new limit.
                mRotateAngle = value;
            }
        }

        #region 状态控制
        /// <summary>
        /// 是否向前旋转
        /// </summary>
        public bool IsRotateForword;
        /// <summary>
        /// Direction used for rotation now; it can differ from mOriOpenType after a switch at 0.
        /// </summary>
        private ZalveZa.DoorDesign.enCasementOpenType mCurrentOpenType;

        /// <summary>
        /// 当前旋转状态
        /// </summary>
        public ZalveZa.DoorDesign.enCasementOpenType CurrentOpenType
        {
            get { return mCurrentOpenType; }
        }

        /// <summary>
        /// Side direction the fan started with, restored when toggling back.
        /// </summary>
        private ZalveZa.DoorDesign.enCasementOpenType mOriOpenType;
        /// <summary>
        /// Second direction of a combined open type. For the four single types it is not assigned
        /// and keeps the enum's default value.
        /// </summary>
        private ZalveZa.DoorDesign.enCasementOpenType mTBHideOpenType;
        #endregion


        /// <summary>
        /// Maps the open type to a starting direction. Combined types start on their left or right
        /// side and keep top or bottom as the second direction. Any type not listed leaves all
        /// three direction fields at the enum default.
        /// </summary>
        public FanRotateInfo(float fAllowLRRotateAngle, float fAllowTBRotateAngle, ZalveZa.DoorDesign.enCasementOpenType openType)
        {
            IsRotateForword = true;
            AllowLRRotateAngle = fAllowLRRotateAngle;
            AllowTBRotateAngle = fAllowTBRotateAngle;

            if (openType == ZalveZa.DoorDesign.enCasementOpenType.Left)
            {
                mCurrentOpenType = ZalveZa.DoorDesign.enCasementOpenType.Left;
                mOriOpenType = ZalveZa.DoorDesign.enCasementOpenType.Left;
            }
            else if (openType == ZalveZa.DoorDesign.enCasementOpenType.Right)
            {
                mCurrentOpenType = ZalveZa.DoorDesign.enCasementOpenType.Right;
                mOriOpenType = ZalveZa.DoorDesign.enCasementOpenType.Right;
            }
            else if (openType == ZalveZa.DoorDesign.enCasementOpenType.Top)
            {
                mCurrentOpenType = ZalveZa.DoorDesign.enCasementOpenType.Top;
                mOriOpenType = ZalveZa.DoorDesign.enCasementOpenType.Top;
            }
            else if (openType == ZalveZa.DoorDesign.enCasementOpenType.Bottom)
            {
                mCurrentOpenType = ZalveZa.DoorDesign.enCasementOpenType.Bottom;
                mOriOpenType = ZalveZa.DoorDesign.enCasementOpenType.Bottom;
            }
            else if (openType == ZalveZa.DoorDesign.enCasementOpenType.LeftBottom)
            {
                mCurrentOpenType = ZalveZa.DoorDesign.enCasementOpenType.Left;
                mOriOpenType = ZalveZa.DoorDesign.enCasementOpenType.Left;
                mTBHideOpenType = ZalveZa.DoorDesign.enCasementOpenType.Bottom;
            }
            else if (openType == ZalveZa.DoorDesign.enCasementOpenType.LeftTop)
            {
                mCurrentOpenType = ZalveZa.DoorDesign.enCasementOpenType.Left;
                mOriOpenType = ZalveZa.DoorDesign.enCasementOpenType.Left;
                mTBHideOpenType = ZalveZa.DoorDesign.enCasementOpenType.Top;
            }
            else if (openType == ZalveZa.DoorDesign.enCasementOpenType.RightBottom)
            {
                mCurrentOpenType = ZalveZa.DoorDesign.enCasementOpenType.Right;
                mOriOpenType = ZalveZa.DoorDesign.enCasementOpenType.Right;
                mTBHideOpenType = ZalveZa.DoorDesign.enCasementOpenType.Bottom;
            }
            else if (openType == ZalveZa.DoorDesign.enCasementOpenType.RightTop)
            {
                mCurrentOpenType = ZalveZa.DoorDesign.enCasementOpenType.Right;
                mOriOpenType = ZalveZa.DoorDesign.enCasementOpenType.Right;
                mTBHideOpenType = ZalveZa.DoorDesign.enCasementOpenType.Top;
            }
        }
    }
}
