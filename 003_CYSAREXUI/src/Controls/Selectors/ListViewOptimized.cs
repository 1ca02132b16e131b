/*
 * ListView subclass that changes a multi-selection through one call to SetSelectedItems rather
 * than item by item: add a set of items, remove a set, or replace the whole selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace CYSAREX.UI.Controls.Selectors
{
    public class ListViewOptimized : ListView
    {
        /// <summary>
        /// 选择多项
        /// </summary>
        /// <param name="objs"></param>
        public void SelectMulti(List<object> objs)
        {
            if (objs == null || objs.Count <= 0)
            {
                return;
            }

            // The new list starts with the passed items and appends current selections not among
            // them; with A and B selected, SelectMulti([B, C]) sets [B, C, A].
            var list = new List<object>(objs);
            foreach (var item in this.SelectedItems)
            {
                if (!objs.Contains(item))
                {
                    list.Add(item);
                }
            }
            this.SetSelectedItems(list);
        }

        /// <summary>
        /// 反选多项
        /// </summary>
        /// <param name="objs"></param>
        public void UnselectMulti(List<object> objs)
        {
            if (objs == null || objs.Count <= 0)
            {
                return;
            }
            // Starts empty and keeps only current selections absent from objs; with A and B
            // selected, UnselectMulti([B, C]) sets [A].
            var list = new List<object>();
            foreach (var item in this.SelectedItems)
            {
                if (!objs.Contains(item))
                {
                    list.Add(item);
                }
            }
            this.SetSelectedItems(list);
        }

        /// <summary>
        /// 选择多项
        /// </summary>
        /// <param name="objs"></param>
        public void SelectChanged(List<object> objs)
        {
            // Cleared before the empty check, so null or empty input deselects everything, while
            // the other two methods leave the selection as it was.
            this.SelectedItems.Clear();

            if (objs == null || objs.Count <= 0)
            {
                return;
            }

            this.SetSelectedItems(objs);
        }
    }
}
