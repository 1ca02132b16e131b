/*
 * Keeps a tree of design items. Each BuildItem owns a child-item collection and a gauge
 * collection, and their add and insert methods call SetParentItem with the owning item. Setting a
 * parent also gives a nameless item a unique name from the page at the tree root, so naming only
 * happens once the tree leads up to a BuildPage. Lookups walk up the parent links to the root page
 * or nearest house, or walk down depth-first to flatten the subtree and search it by name. Items
 * also hold per-material-type DXF info and entity lists in dictionaries that are created on first
 * use, and serialization writes the children and then the door design string.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot;
using devDept.Geometry;
using devDept.Graphics;
using devDept.Eyeshot.Entities;
using ZalveZa.BuildDesigner.Utils;
using devDept.Eyeshot.Translators;
using ZalveZa.TD.BuildDesigner.Utils;

namespace ZalveZa.TD.BuildDesigner
{
    /// <summary>
    /// 设计产品基类
    /// </summary>
    public class BuildItem : BuildBase
    {
        public BuildItem()
        {
            // Both collections are bound to this item here, so each Add or Insert on them links
            // the new element back to this item as its parent.
            childItems = new BuildItemCollection(this);
            gauge = new BuildGaugeCollection(this);
        }

        /// <summary>
        /// 是否允许删除
        /// </summary>
        public bool AllowDelete { get; set; } = true;

        #region 字段

        /// <summary>
        /// 父母项
        /// </summary>
        BuildItem parentItem;
        /// <summary>
        /// 子项集合
        /// </summary>
        BuildItemCollection childItems;
        /// <summary>
        /// 连接铁件集合
        /// </summary>
        BuildGaugeCollection gauge;
        /// <summary>
        /// 物料形体集合
        /// </summary>
        EntityCollection materialFormalEntity;
        /// <summary>
        /// 基础实体
        /// </summary>
        Entity baseEntity;
        /// <summary>
        /// 门窗设计信息
        /// </summary>
        string doorDesignInfo;
        /// <summary>
        /// 铁件基本信息
        /// </summary>
        DxfInfo materialDxfInfo;
        /// <summary>
        /// 相减的立方体
        /// </summary>
        Solid cutBox;
        /// <summary>
        /// 材料型号
        /// </summary>
        Dictionary<enBuildMaterialType, DxfInfo> _dicMoreMaterialDxfInfo;
        /// <summary>
        /// 物料实体
        /// </summary>
        Dictionary<enBuildMaterialType, List<Entity>> _dicMoreMaterialEntity;
        #endregion

        #region 属性

        /// <summary>
        /// 子项集合
        /// </summary>
        public BuildItemCollection ChildItems
        {
            get { return childItems; }
        }

        /// <summary>
        /// 连接铁件集合
        /// </summary>
        public BuildGaugeCollection Gauges
        {
            get { return gauge; }
        }

        /// <summary>
        /// 物料外部形体
        /// </summary>
        public EntityCollection MaterialFormalEntity
        {
            get
            {
                // The collection is created on first read with this item passed to its
                // constructor, so the getter does not return null unless the setter has stored
                // null.
                if (materialFormalEntity == null)
                { materialFormalEntity = new EntityCollection(this); }
                return materialFormalEntity;
            }
            set
            {
                // 就直接赋值
                materialFormalEntity = value;
                // Each entity's EntityData is pointed back at this item. A null value throws here
                // when enumerated.
                foreach (Entity e in materialFormalEntity)
                { e.EntityData = this; }
            }
        }

        /// <summary>
        /// 父项
        /// </summary>
        public BuildItem ParentItem
        {
            get { return parentItem; }
        }

        /// <summary>
        /// 基础实体
        /// </summary>
        public virtual Entity BaseEntity
        {
            get { return baseEntity; }
            set { baseEntity = value; }
        }

        /// <summary>
        /// 门窗设计信息 边框才用
        /// </summary>
        public string DoorDesignInfo
        {
            get { return doorDesignInfo; }
            set { doorDesignInfo = value; }
        }

        /// <summary>
        ///铁件基本信息
        /// </summary>
        public DxfInfo MaterialDxfInfo
        {
            get { return materialDxfInfo; }
            set { materialDxfInfo = value; }
        }

        /// <summary>
        /// 相减的立方体
        /// </summary>
        public Solid CutBox
        {
            get { return cutBox; }
            set { cutBox = value; }
        }
        #endregion

        #region 方法
        /// <summary>
        /// 设置父项
        /// </summary>
        /// <param name="parent"></param>
        protected internal virtual void SetParentItem(BuildItem parent)
        {
            // The parent is stored before the null check, so passing null clears the link and
            // skips naming.
            parentItem = parent;

            if (parent == null)
            {
                return;
            }
            // FindPage walks to the tree root. A name is given only when that root is a BuildPage
            // and this item has a null or empty Name. For example, an unnamed item added under a
            // child of a page gets page.CreateUniqueName(DisplayClassName).
            BuildPage page = FindPage() as BuildPage;
            if (page != null && string.IsNullOrEmpty(this.Name))
            {
                this.Name = page.CreateUniqueName(this.DisplayClassName);
            }
        }

        /// <summary>
        /// 创建连接铁件
        /// </summary>
        public virtual void CreateGauge()
        {

        }

        /// <summary>
        /// 取父页面(只要公共页面是唯一的)
        /// </summary>
        /// <returns></returns>
        public virtual BuildPage FindPage()
        {
            // A page returns itself at once. Otherwise the topmost ancestor is returned only if it
            // is a page, else null.
            if (this is BuildPage)
                return this as BuildPage;
            BuildItem p = FindRoot(this);
            if (p is BuildPage)
                return p as BuildPage;
            else
                return null;
        }


        /// <summary>
        /// 寻找根节点
        /// </summary>
        /// <param name="b"></param>
        /// <returns></returns>
        private BuildItem FindRoot(BuildItem b)
        {
            // Recursion follows ParentItem links until one is null, so an item with no parent is
            // its own root.
            if (b.ParentItem != null)
            {
                return FindRoot(b.ParentItem);
            }
            return b;
        }

        /// <summary>
        /// 取父房间
        /// </summary>
        /// <returns></returns>
        public virtual BuildHourse FindHouse()
        {
            // FindParent stops at the first BuildHourse on the way up, counting this item itself.
            // If there is none, it returns the root, and the type test here turns that into null.
            BuildItem p = FindParent(this);
            if (p is BuildHourse)
                return p as BuildHourse;
            return null;
        }

        /// <summary>
        /// 寻找父房间
        /// </summary>
        /// <param name="b"></param>
        /// <returns></returns>
        BuildItem FindParent(BuildItem b)
        {
            if (b is BuildHourse)
                return b;
            else
            {
                if (b.ParentItem != null)
                {
                    return FindParent(b.ParentItem);
                }
                else
                {
                    return b;//顶级父节点可能是page或者hourseblock，hourse
                }
            }
        }
        /// <summary>
        /// 取所有子项
        /// </summary>
        /// <returns></returns>
        public List<BuildBase> GetAllChildBase()
        {
            List<BuildBase> all = new List<BuildBase>();
            GetAllChildBase(all);
            return all;
        }

        /// <summary>
        /// 取所有子项
        /// </summary>
        /// <param name="lstBases"></param>
        public void GetAllChildBase(List<BuildBase> lstBases)
        {
            // The item is added before its children, giving a pre-order list that starts with this
            // item.
            lstBases.Add(this);//可能返回的是page

            // Children are copied into a temporary list first, so the loop walks a snapshot of the
            // child list as it was at this point.
            List<BuildBase> tempChild = new List<BuildBase>();
            if (this != null)
            {
                BuildItem bd = this;
                tempChild.AddRange(bd.ChildItems);
            }

            foreach (BuildBase bb in tempChild)
            {

                // Each child item recurses, adding itself and then its own subtree. For page with
                // children A (holding A1) and B, the result is page, A, A1, B.
                if (bb is BuildItem)
                {
                    (bb as BuildItem).GetAllChildBase(lstBases);
                }
                else
                {
                    lstBases.Add(bb);
                    continue;
                }
            }
        }

        /// <summary>
        /// 取得自身子级与自身名字为string
        /// </summary>
        /// <returns></returns>
        internal List<string> GetChildNames()
        {
            // The list includes this item's own name. Names equal to "" are skipped, and repeated
            // names are kept once, in first-seen order.
            List<BuildBase> builditems = GetAllChildBase();

            List<string> returnVal = new List<string>();
            foreach (BuildBase item in builditems)
            {
                if (item.Name != "" && !returnVal.Contains(item.Name))
                {
                    returnVal.Add(item.Name);
                }
            }
            return returnVal;
        }

        /// <summary>
        /// 根据名称取子
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        internal BuildBase FindChildByName(string name)
        {
            // A null or empty name returns null without flattening the tree.
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            List<BuildBase> allbase = this.GetAllChildBase();
            return FindBaseByName(name, allbase);
        }

        /// <summary>
        /// 根据名称集合取子
        /// </summary>
        /// <param name="name"></param>
        /// <param name="allbase"></param>
        /// <returns></returns>
        internal BuildBase FindBaseByName(string name, List<BuildBase> allbase)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            // A linear scan returns the first match in list order. With the pre-order list from
            // GetAllChildBase, the item itself wins over any descendant with the same name, and
            // earlier branches win over later ones.
            foreach (BuildBase item in allbase)
            {
                if (item.Name == name)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// 设置更多

        /// 设置物料实体
        /// </summary>
        /// <param name="eBuildMaterialType"></param>
        /// <param name="dxfInfo"></param>
        public void SetMoreMaterialDxfInfo(enBuildMaterialType eBuildMaterialType, DxfInfo dxfInfo)
        {
            // The dictionary is created on the first set. A later set for the same type replaces
            // the stored value, where a second Add would throw.
            if (_dicMoreMaterialDxfInfo == null)
            {
                _dicMoreMaterialDxfInfo = new Dictionary<enBuildMaterialType, DxfInfo>();
            }
            if (_dicMoreMaterialDxfInfo.ContainsKey(eBuildMaterialType))
            {
                _dicMoreMaterialDxfInfo[eBuildMaterialType] = dxfInfo;
                return;
            }

            _dicMoreMaterialDxfInfo.Add(eBuildMaterialType, dxfInfo);
        }

        /// <summary>
        /// 获取物料实体
        /// </summary>
        /// <param name="eBuildMaterialType"></param>
        /// <returns></returns>
        public DxfInfo GetMoreMaterialDxfInfo(enBuildMaterialType eBuildMaterialType)
        {
            // Returns null both when nothing has been set yet and when the type has no entry.
            if (_dicMoreMaterialDxfInfo != null && _dicMoreMaterialDxfInfo.ContainsKey(eBuildMaterialType))
            {
                return _dicMoreMaterialDxfInfo[eBuildMaterialType];
            }
            return null;
        }

        /// <summary>
        /// 更多物料实体
        /// </summary>
        /// <param name="eBuildMaterialType"></param>
        /// <param name="lstEntitys"></param>
        public void SetMoreMaterialEntity(enBuildMaterialType eBuildMaterialType, List<Entity> lstEntitys)
        {
            // Uses the same create-or-replace pattern as the DXF dictionary. The list reference is
            // stored as passed in.
            if (_dicMoreMaterialEntity == null)
            {
                _dicMoreMaterialEntity = new Dictionary<enBuildMaterialType, List<Entity>>();
            }
            if (_dicMoreMaterialEntity.ContainsKey(eBuildMaterialType))
            {
                _dicMoreMaterialEntity[eBuildMaterialType] = lstEntitys;
                return;
            }

            _dicMoreMaterialEntity.Add(eBuildMaterialType, lstEntitys);
        }

        /// <summary>
        /// 获取物料实体
        /// </summary>
        /// <param name="eBuildMaterialType"></param>
        /// <returns></returns>
        public List<Entity> GetMoreMaterialEntity(enBuildMaterialType eBuildMaterialType)
        {
            // Returns the stored list reference itself, so changes made by the caller show up in
            // this item.
            if (_dicMoreMaterialEntity != null && _dicMoreMaterialEntity.ContainsKey(eBuildMaterialType))
            {
                return _dicMoreMaterialEntity[eBuildMaterialType];
            }
            return null;
        }
        #endregion

        #region 序列化保存

        public override void Serialize(Utils.FRWriter writer)
        {
            // Base fields are written first, then each child through writer.Write, then the door
            // design string under the key "DoorDesignInfo".
            base.Serialize(writer);

            foreach (BuildItem bd in this.ChildItems)
            {
                writer.Write(bd);
            }
            writer.WriteStr("DoorDesignInfo", DoorDesignInfo);
        }

        public override void Deserialize(Utils.FRReader reader)
        {
            base.Deserialize(reader);

            // Reads the value under the same key that Serialize writes and casts it to string.
            DoorDesignInfo = (string)reader.ReadStr("DoorDesignInfo");
        }
        #endregion
    }

    /// <summary>
    /// 连接铁件集合
    /// </summary>
    public class BuildGaugeCollection : List<BuildGauge>
    {
        /// <summary>
        /// Every gauge added or inserted through this class gets this item as its parent.
        /// </summary>
        BuildItem owner;

        public BuildGaugeCollection(BuildItem owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// These methods hide the List methods with new, so calls through a List&lt;BuildGauge&gt;
        /// or interface reference reach the base methods and skip SetParentItem.
        /// </summary>
        public new void Add(BuildGauge item)
        {
            base.Add(item);
            item.SetParentItem(this.owner);
        }

        public new void AddRange(IEnumerable<BuildGauge> collection)
        {
            base.AddRange(collection);
            // After the whole range is in the list, each gauge in it gets the owner as parent.
            foreach (BuildGauge bg in collection)
            {
                bg.SetParentItem(this.owner);
            }
        }

        public new void Insert(int index, BuildGauge item)
        {
            base.Insert(index, item);
            item.SetParentItem(this.owner);
        }

        public new void InsertRange(int index, IEnumerable<BuildGauge> collection)
        {
            base.InsertRange(index, collection);
            foreach (BuildGauge bg in collection)
            {
                bg.SetParentItem(this.owner);
            }
        }

        /// <summary>
        /// Removal does not call SetParentItem, so the removed gauge keeps its ParentItem pointing
        /// at the owner.
        /// </summary>
        public new bool Remove(BuildGauge item)
        {
            return base.Remove(item);
        }

        public new void RemoveAt(int index)
        {
            // The element at the index is looked up and passed to this class's Remove, so both
            // removal paths go through the same method.
            BuildGauge item = this[index];
            this.Remove(item);
        }
    }

    /// <summary>
    /// 子项集合
    /// </summary>
    public class BuildItemCollection : List<BuildItem>
    {
        /// <summary>
        /// The item whose children this collection holds; it is passed to SetParentItem for each
        /// added child.
        /// </summary>
        BuildItem owner;

        public BuildItemCollection(BuildItem owner)
        {
            this.owner = owner;
        }

        public BuildItem Owner
        {
            get { return owner; }
        }

        /// <summary>
        /// As with the gauge collection, these hiding methods run only when called through a
        /// BuildItemCollection reference. A List&lt;BuildItem&gt; reference reaches the base
        /// methods and leaves parents unset.
        /// </summary>
        public new void Add(BuildItem item)
        {
            base.Add(item);
            setParentItem(item);
        }

        public new void AddRange(IEnumerable<BuildItem> collection)
        {
            base.AddRange(collection);

            // Parents are set only after the whole range is in the list, in the order the
            // collection enumerates.
            foreach (BuildItem bd in collection)
                setParentItem(bd);
        }

        public new void Insert(int index, BuildItem item)
        {
            base.Insert(index, item);
            setParentItem(item);
        }

        public new void InsertRange(int index, IEnumerable<BuildItem> collection)
        {
            base.InsertRange(index, collection);
            foreach (BuildItem bd in collection)
                setParentItem(bd);
        }

        /// <summary>
        /// The removed child's ParentItem is left as it was, since no call to SetParentItem is
        /// made.
        /// </summary>
        public new bool Remove(BuildItem item)
        {
            return base.Remove(item);
        }

        public new void RemoveAt(int index)
        {
            BuildItem item = this[index];           
            this.Remove(item);
        }

        /// <summary>
        /// Every add path ends here. Besides linking the child to the owner, this call can give an
        /// unnamed child a unique page name through SetParentItem.
        /// </summary>
        private void setParentItem(BuildItem b)
        {
            b.SetParentItem(this.owner);
        }
    }

}
