/*
 * Base node of the 3D door tree. It holds a source DoorItem, the Eyeshot entities drawn for it, a
 * base line, X/Y offsets, a name, a material and a size, plus a parent link and a child
 * collection. The child collection is created with this item as its owner. The parent is read-only
 * from outside and changes only through SetParentItem, which is protected internal.
 */
using System.Collections.Generic;
using devDept.Eyeshot.Entities;
using ZalveZa.DoorDesign;

namespace ZalveZa.TD
{   
    /// <summary>
    /// Eyeshot8 避免继承Entity
    /// </summary>
    public class TDDoorItem
    { 
       private ZalveZa.DoorDesign.DoorItem mFromItem;

       private List<Entity> mItemEntitys;

       private double mTransX;

       private double mTransY;

       private TDDoorItem mParentItem;

       private TDDoorItemCollection mChildItems;

       private string mName;

       private string mMaterialName;

       private double mWidth;

       private double mHeight;

       private double mThickness;

       private devDept.Eyeshot.Entities.Line mBaseLine;

        /// <summary>
        /// Name and material start empty, and the entity list and child collection are created up
        /// front, so their getters are non-null for a new item. Sizes and offsets start at 0, while
        /// FromItem, BaseLine and the parent stay null.
        /// </summary>
        public TDDoorItem()
        {
            mName = "";
            mItemEntitys = new List<Entity>();
            mMaterialName = "";
            mChildItems = new TDDoorItemCollection(this);
        }

        //Declare Property
        public ZalveZa.DoorDesign.DoorItem FromItem { get { return mFromItem; } set { mFromItem = value; } }

        /// <summary>
        /// 基线
        /// </summary>
        public devDept.Eyeshot.Entities.Line BaseLine { get { return mBaseLine; } set { mBaseLine = value; } }

        /// <summary>
        /// 子模型集合
        /// </summary>
        public List<Entity> ItemEntitys { get { return mItemEntitys; } }

        /// <summary>
        /// X方向移动量
        /// </summary>
        public double TransX { get { return mTransX; } set { mTransX = value; } }

        /// <summary>
        /// Y方向移动量
        /// </summary>
        public double TransY { get { return mTransY; } set { mTransY = value; } }

        /// <summary>
        /// 子元素集合
        /// </summary>
        public TDDoorItemCollection ChildItems { get { return mChildItems; } }

        /// <summary>
        /// 父元素
        /// </summary>
        public TDDoorItem ParentItem { get { return mParentItem; } }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name { get { return mName; } set { mName = value; } }

        /// <summary>
        /// 材质名称
        /// </summary>
        public string MaterialName { get { return mMaterialName; } set { mMaterialName = value; } }

        /// <summary>
        /// 长
        /// </summary>
        public double Width { get { return mWidth; } set { mWidth = value; } }

        /// <summary>
        /// 宽
        /// </summary>
        public double Height { get { return mHeight; } set { mHeight = value; } }

        /// <summary>
        /// 厚
        /// </summary>
        public double Thickness { get { return mThickness; } set { mThickness = value; } }


        /// <summary>
        /// This only sets the back-reference and does not touch the parent's ChildItems. Because it
        /// is virtual, subclasses can override it.
        /// </summary>
        protected internal virtual void SetParentItem(TDDoorItem parent)
        {
            mParentItem = parent;
        }
        
    }
}
