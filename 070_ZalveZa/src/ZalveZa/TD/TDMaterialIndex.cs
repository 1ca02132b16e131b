/*
 * Registers named materials in the viewport's material table, keyed by the enTDMaterial member
 * names. InitMaterial fills the table once: the glass, gauze and wall textures come from image
 * files under ModelHelper.DxfFolderBase, the meadow texture from the application startup folder,
 * and two plain entries from the default color. It adds only keys that are missing and skips any
 * texture whose file is absent, so callers can test with ExistsMaterial. The SetMaterial overloads
 * later replace or add an entry under the same key. MaterialImgSize keeps the wall image's pixel
 * size alongside the table.
 */
using System.Collections.Generic;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot;
using devDept.Graphics;
using ZalveZa.TD.BuildDesigner.Utils;


namespace ZalveZa.TD
{
    public class TDMaterialIndex
    {
        /// <summary>
        /// Static, so it is shared by every viewport and lives for the whole process; only the wall
        /// entry is ever written here.
        /// </summary>
        public static Dictionary<string, System.Drawing.SizeF> MaterialImgSize = new Dictionary<string, System.Drawing.SizeF>();

        public static void InitMaterial(ViewportLayout viewport)
        {
            //添加玻璃材质
            if (!viewport.Materials.ContainsKey(enTDMaterial.MyGlass.ToString()))
            {
                // When the file is missing, no material is added and the key stays absent, so the
                // next InitMaterial call tries again.
                if (System.IO.File.Exists(ModelHelper.DxfFolderBase + "glass.jpg"))
                {
                    System.Drawing.Image GlassImg = System.Drawing.Image.FromFile(ModelHelper.DxfFolderBase + "glass.jpg");
                    // Glass and gauze are built the same way and differ only in the second color
                    // and the image.
                    Material GlassMaterial = new Material(System.Drawing.Color.FromArgb(100, 100, 100), System.Drawing.Color.White, 1, 0, GlassImg);
                    viewport.Materials.Add(enTDMaterial.MyGlass.ToString(), GlassMaterial);
                }
            }
            //添加窗纱材质
            if (!viewport.Materials.ContainsKey(enTDMaterial.MyGauze.ToString()))
            {
                if (System.IO.File.Exists(ModelHelper.DxfFolderBase + "abatis.png"))
                {
                    System.Drawing.Image GauzeImg = System.Drawing.Image.FromFile(ModelHelper.DxfFolderBase + "abatis.png");
                    Material GauzeMaterial = new Material(System.Drawing.Color.FromArgb(100, 100, 100), System.Drawing.Color.Gray, 1, 0, GauzeImg);
                    viewport.Materials.Add(enTDMaterial.MyGauze.ToString(), GauzeMaterial);
                }
            }
            //添加墙面材质
            if (!viewport.Materials.ContainsKey(enTDMaterial.MyWall.ToString()))
            {
                if (System.IO.File.Exists(ModelHelper.DxfFolderBase + "brick.jpg"))
                {
                    System.Drawing.Image WallImg = System.Drawing.Image.FromFile(ModelHelper.DxfFolderBase + "brick.jpg");
                    Material BrickMaterial = new Material(WallImg);
                    viewport.Materials.Add(enTDMaterial.MyWall.ToString(), BrickMaterial);
                    // The check is needed because the dictionary is static, while the material
                    // check above is per viewport; a second viewport would otherwise add the same
                    // key twice and throw.
                    if (!MaterialImgSize.ContainsKey(enTDMaterial.MyWall.ToString()))
                    {
                        MaterialImgSize.Add(enTDMaterial.MyWall.ToString(), new System.Drawing.SizeF(WallImg.Width, WallImg.Height));
                    }
                }
            }
            // Color-only materials need no file, so this key and the house key are always present
            // after InitMaterial.
            if (!viewport.Materials.ContainsKey(enTDMaterial.MyMaterial.ToString()))
            {
                Material materialMine = new Material(ModelHelper.DefaultColor);
                viewport.Materials.Add(enTDMaterial.MyMaterial.ToString(), materialMine);
            }
            //添加房屋材质
            if (!viewport.Materials.ContainsKey(enTDMaterial.HouseMaterial.ToString()))
            {
                Material hourseMat = new Material(ModelHelper.DefaultColor);
                viewport.Materials.Add(enTDMaterial.HouseMaterial.ToString(), hourseMat);
            }
            //添加草地材质
            if (!viewport.Materials.ContainsKey(enTDMaterial.Meadow.ToString()))
            {
                // Unlike the other textures, this path is built from the application startup
                // folder rather than DxfFolderBase.
                string meadowPath = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, @"HouseModel\meadow.jpg");
                if (System.IO.File.Exists(meadowPath))
                {
                    Material tMeadowMaterial = new Material(System.Drawing.Image.FromFile(meadowPath));
                    viewport.Materials.Add(enTDMaterial.Meadow.ToString(), tMeadowMaterial);
                }
            }
        }

        /// <summary>
        /// 材质是否存在
        /// </summary>
        public static bool ExistsMaterial(ViewportLayout viewport, enTDMaterial enMaterial)
        {
            // Looks up the enum member's name, which is the same key InitMaterial and SetMaterial
            // use.
            if (viewport.Materials.ContainsKey(enMaterial.ToString()))
                return true;
            else
                return false;
        }

        public static void SetMaterial(ViewportLayout viewport, enTDMaterial edMaterialType, System.Drawing.Image imgMaterial)
        {
            Material curMaterial = null;
            // With a null image curMaterial stays null, and that null is what gets stored under
            // the key, so ExistsMaterial still reports true afterwards.
            if (imgMaterial != null)
            {
                curMaterial = new Material(imgMaterial);
            }
            // Assigning through the indexer when the key exists, and calling Add only otherwise,
            // means repeated calls never add a duplicate key.
            if (viewport.Materials.ContainsKey(edMaterialType.ToString()))
            {
                viewport.Materials[edMaterialType.ToString()] = curMaterial;
            }
            else
            {
                viewport.Materials.Add(edMaterialType.ToString(), curMaterial);
            }
        }

        /// <summary>
        /// Builds a plain color material and replaces any existing entry under the key.
        /// </summary>
        public static void SetMaterial(ViewportLayout viewport, enTDMaterial edMaterialType,System.Drawing.Color colorMaterial)
        {
            Material curMaterial = new Material(colorMaterial);
            if (viewport.Materials.ContainsKey(edMaterialType.ToString()))
            {
                viewport.Materials[edMaterialType.ToString()] = curMaterial;
            }
            else
            {
                viewport.Materials.Add(edMaterialType.ToString(), curMaterial);
            }
        }

        /// <summary>
        /// Stores the given material object as passed, replacing any earlier entry with the same
        /// name.
        /// </summary>
        public static void SetMaterial(ViewportLayout viewport, enTDMaterial edMaterialType,devDept.Graphics.Material material)
        {
            if (viewport.Materials.ContainsKey(edMaterialType.ToString()))
            {
                viewport.Materials[edMaterialType.ToString()] = material;
            }
            else
            {
                viewport.Materials.Add(edMaterialType.ToString(), material);
            }
        }
    }
}
