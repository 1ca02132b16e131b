/*
 * Keeps a list of Eyeshot entities that belong to one build item. The constructor stores the item,
 * and the hiding Add and AddRange append entities and then set each entity's EntityData to that
 * item, so an entity found in the scene leads back to its owner.
 */
using System.Collections.Generic;
using devDept.Eyeshot.Entities;

namespace ZalveZa.BuildDesigner.Utils
{
    public class EntityCollection : List<Entity>
    {
        /// <summary>
        /// Owner item written into EntityData of every entity added through this class's own Add or
        /// AddRange.
        /// </summary>
        private TD.BuildDesigner.BuildItem _myItem;
        /// <summary>
        /// 区段的实体集合
        /// </summary>
        /// <param name="Item"></param>
        public EntityCollection(TD.BuildDesigner.BuildItem Item)
            : base()
        {

            this._myItem = Item;


        }

        /// <summary>
        /// 重载add功能，设置Entity的EntityData值为itembase
        /// </summary>
        /// <param name="entity"></param>
        public new void Add(Entity entity)
        {
            // Null entities are skipped and never stored, because the EntityData assignment below
            // would fail on them.
            if (entity == null)
                return;

            if (this._myItem is TD.BuildDesigner.BuildLine)
            {

                TD.BuildDesigner.Utils.enLineMode _myLineMode = ((TD.BuildDesigner.BuildLine)this._myItem).LineMode;

            }

            // Because Add is declared with new rather than override, a call made through a
            // List<Entity> reference runs the base Add and leaves EntityData unset.
            base.Add(entity);
            //设置真的实体的EntityData为关联的尺寸线
            entity.EntityData = this._myItem;
        }

        /// <summary>
        /// 重载addRange功能，设置Entity的EntityData值为itembase
        /// </summary>
        /// <param name="collection"></param>
        public new void AddRange(IEnumerable<Entity> collection)
        {
            // The sequence is read twice: once by the base call, then again by the loop that tags
            // each element. Unlike Add, nulls are not filtered here.
            base.AddRange(collection);

            //设置真的实体的EntityData为关联的尺寸线
            foreach (Entity entity in collection)
                entity.EntityData = this._myItem;
        }

    }
}
