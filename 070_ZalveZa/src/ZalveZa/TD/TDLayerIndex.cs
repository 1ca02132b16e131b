/*
 * Keeps the viewport's layer list in step with the enTDLayerIndex enum and deletes entities by
 * layer, using each enum value directly as a layer position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot;
using ZalveZa.TD.BuildDesigner.Utils;

namespace ZalveZa.TD
{
    public class TDLayerIndex
    {
        public static void InitLayers(ViewportLayout viewport)
        {
            // The value only supplies the enum type, so every name of enTDLayerIndex is visited,
            // in declaration order.
            enTDLayerIndex enLayer = enTDLayerIndex.Layer0;
            string[] items =  Enum.GetNames(enLayer.GetType()); 
            foreach(string str in items)
            {
                if(!viewport.Layers.Contains(new devDept.Eyeshot.Layer(str)))
                {
                    viewport.Layers.Add(str);
                }
            }
        }

        /// <summary>
        /// 按索引移除
        /// </summary>
        public static void RemoveWithLayerIndex(ViewportLayout viewport,enTDLayerIndex eLayerIndex)
        {
            // An index of zero or below is never cleared, so whatever sits on that layer always
            // survives.
            if ((int)eLayerIndex <= 0)
            {
                return;
            }
            for (int i = 0; i < viewport.Entities.Count; i++)
            {
                if (viewport.Entities[i].LayerIndex == (int)eLayerIndex)
                {
                    viewport.Entities.Remove(viewport.Entities[i]);
                    // Removing shifts later entities down by one, so the index steps back to
                    // recheck the slot just filled.
                    i--;
                }
            }
        }
    }
}
