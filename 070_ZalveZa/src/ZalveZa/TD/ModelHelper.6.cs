/*
 * Imports a door fan's lock model from an OBJ file and places two copies of it, an inner and an
 * outer lock, as new children of the fan's 3D item; the rest of the class is thin wrappers that
 * cast object arguments and forward to framework, Eyeshot or door-model members. The import picks
 * the OBJ path from the fan's lock material stock string, runs the reader, merges its materials
 * into the viewport, then works out a mirror, rotation and offset from the fan's lock side before
 * cloning the read entities twice. The constructor calls two hooks whose bodies are empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using devDept.Geometry;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Graphics;
using ZalveZa.DoorDesign;
using ZalveZa.TD.DxfCommon;

namespace ZalveZa.TD
{

    public partial class ModelHelper
    {

        /// <summary>
        /// Control flows in order: clear old lock entities, resolve the OBJ path, return early if
        /// it is not on disk, read it, merge materials, compute the placement from the lock
        /// direction, then build the inner and outer items; a sliding fan with a horizontal lock
        /// returns before any child item is added.
        /// </summary>
        public static void ImportFanLockObj(ViewportLayout viewLayout, DoorFrame frame, DxfHelper dxfHelper, TDDoorFan modelItem, Vector3D vTranslate, Vector3D vectLockTranslate, Align3D alignTranfrom)
        {
            // Old lock entities are dropped first so repeated imports do not stack meshes; a null
            // list is skipped by the wrapper.
            ClearEntityList(modelItem.LstLockModel);

            List<DoorFan> doorFans = new List<DoorFan>();
            frame.CollectAllFan((DoorItemCollection)GetItemChildren(frame), doorFans);

            DoorFan fan = GetDoorItemFromItem(modelItem) as DoorFan;

            string lockObjPath = "";
            // The stock string drives both the file path and the names of the two new child items.
            string materialStock = (string)GetFanLockMaterialStock(fan);
            WriteLogEntry("" + materialStock);

            if (materialStock == "")
            {
                //没有锁型材时使用默认锁
                if (fan is DoorFanSliding)
                {
                    // With no lock stock, a sliding fan and a casement fan each get a different
                    // bundled model under the startup folder; any other fan type leaves the path
                    // unset, so the file check below ends the method.
                    lockObjPath = (string)CombinePaths(GetStartupPath(), @"HouseModel\LockModel\13.obj");
                }
                else if (fan is DoorFanCasement)
                {
                    lockObjPath = (string)CombinePaths(GetStartupPath(), @"HouseModel\LockModel\06.obj");
                }
            }
            else
            {
                // The stock string must hold at least four underscore-separated parts, or the
                // index throws; for "A_B_Type_Name" part 2 is "Type" and part 3 is "Name".
                string materialType = ((string[])SplitString(materialStock, new char[] { '_' }))[2];
                string lockName = ((string[])SplitString(materialStock, new char[] { '_' }))[3];
                // The lock character is removed from the name so it matches the folder and file
                // name on disk.
                if (StringContains(lockName, "锁"))
                {
                    lockName = (string)ReplaceString(lockName, "锁", "");
                }

                //obj文件绝对路径
                lockObjPath = (string)CombinePathArray(new string[] { (string)GetStartupPath(), @"Upload\Materialstock\", materialType, lockName, lockName + ".obj" });
                WriteLogEntry("" + materialType);
                WriteLogEntry("" + lockName);
                WriteLogEntry("" + lockObjPath);
            }

            // A missing model file is not an error; the method just returns with the old lock
            // entities already cleared.
            if (!File.Exists(lockObjPath))
            {
                return;
            }

            // Sharp edge style is passed to the OBJ reader; the reader is shared by both copy
            // loops below.
            ReadFileAsynch lockReader = new ReadOBJ(lockObjPath, Mesh.edgeStyleType.Sharp);
            GetSegmentThickness(frame.Segments[0]);
            // The reader's work runs here, so its materials and entities are filled before the
            // loops that follow read them.
            RunWorkUnit(lockReader);

            foreach (KeyValuePair<string, Material> item in (lockReader as ReadOBJ).Materials)
            {
                // Only names not yet in the viewport are added, so a material already loaded under
                // the same key is kept and the dictionary's Add never meets a duplicate.
                if (!((Dictionary<string, Material>)GetLayoutMaterials(viewLayout)).ContainsKey(item.Key))
                {
                    AddMaterialToDictionary(GetLayoutMaterials(viewLayout), item.Key, item.Value);
                }
            }

            float moveX = 0f;
            float moveZ = 0f;
            float moveY = 0f;
            Transformation mirrorTrans = null;
            DxfInfo dxfInfo = null;

            //锁在水平边时需要再旋转
            bool isHorizontal = false;
            // Placement is measured from the first frame on the fan's page when there is one, so
            // locks in several frames share one origin; otherwise this frame is the reference.
            float frameLeft = 999999f;
            float frameBottom = 0f;

            List<DoorFrame> frames = new List<DoorFrame>();
            object page = FindItemPage(fan);
            ((DoorPage)page).CollectAllFrames((DoorItem)page, ref frames);
            if (DoorFrameListCount(frames) > 0)
            {
                frameLeft = GetItemLeft(frames[0]);
                frameBottom = GetItemBottom(frames[0]);
            }
            else
            {
                frameLeft = GetItemLeft(frame);
                frameBottom = GetItemBottom(frame);
            }
            // Shifts Z by how far this frame's bottom sits from the reference frame's bottom;
            // reference bottom 2000 and this frame's bottom 1500 give 500.
            float bottomOffset = frameBottom - GetItemBottom(frame);

            if (fan is DoorFanCasement)
            {
                DoorFanCasement casementFan = fan as DoorFanCasement;

                //按锁边确定锁的位置
                if (GetFanLockDirection(casementFan) == enFanLockDirection.VertLeft)
                {
                    // A left-side lock uses the left stile's profile and Y offset and mirrors the
                    // model across the YZ plane.
                    dxfInfo = (DxfInfo)GetDxfInfoByMaterial(dxfHelper, GetLeftFanMaterialId(fan));
                    moveY = (float)GetDoorItemTransY(GetFanLeftItem(modelItem));
                    mirrorTrans = new Transformation();
                    MirrorTransformation(mirrorTrans, GetPlaneYZ());
                    // X is the centre of the left stile: fan left 100, reference left 0, stile
                    // width 60 give 130.
                    moveX = GetItemLeft(fan) - frameLeft + GetFanLeftVerticalWidth(fan) / 2f;
                    // Z puts the lock at half the fan's height: frame height 2000, fan top 100
                    // past frame top and fan height 1800 give 2000 - (100 + 900) = 1000, plus the
                    // bottom offset.
                    moveZ = GetItemHeight(frame) - (GetItemTop(fan) - GetItemTop(frame) + GetFanActualHeight(fan) / 2f) + bottomOffset;
                }
                else if (GetFanLockDirection(casementFan) == enFanLockDirection.VertRight)
                {
                    dxfInfo = (DxfInfo)GetDxfInfoByMaterial(dxfHelper, GetRightFanMaterialId(fan));
                    moveY = (float)GetDoorItemTransY(GetFanRightItem(modelItem));
                    // X is the centre of the right stile, measured inward from the fan's right
                    // edge, with no mirroring.
                    moveX = GetItemRight(fan) - frameLeft - GetFanRightVerticalWidth(fan) / 2f;
                    moveZ = GetItemHeight(frame) - (GetItemTop(fan) - GetItemTop(frame) + GetFanActualHeight(fan) / 2f) + bottomOffset;
                }
                else if (GetFanLockDirection(casementFan) == enFanLockDirection.HorzTop)
                {
                    // Horizontal locks take the right side's profile and Y offset and sit at the
                    // fan's horizontal centre.
                    dxfInfo = (DxfInfo)GetDxfInfoByMaterial(dxfHelper, GetRightFanMaterialId(fan));
                    moveY = (float)GetDoorItemTransY(GetFanRightItem(modelItem));
                    moveX = GetItemLeft(fan) - frameLeft + GetFanActualWidth(fan) / 2f;
                    // Z is the centre of the top rail: frame bottom 2000, fan top 100 and rail
                    // width 50 give 2000 - 100 - 25 = 1875, plus the offset.
                    moveZ = GetItemBottom(frame) - GetItemTop(fan) - GetFanTopHorizontalWidth(fan) / 2f + bottomOffset;
                    // Marks the lock for the extra quarter turn about Y applied to each entity.
                    isHorizontal = true;
                }
                else if (GetFanLockDirection(casementFan) == enFanLockDirection.HorzBottom)
                {
                    dxfInfo = (DxfInfo)GetDxfInfoByMaterial(dxfHelper, GetRightFanMaterialId(fan));
                    moveY = (float)GetDoorItemTransY(GetFanRightItem(modelItem));
                    moveX = GetItemLeft(fan) - frameLeft + GetFanActualWidth(fan) / 2f;
                    // Z is the centre of the bottom rail, half its width above the fan's bottom
                    // edge relative to the frame bottom.
                    moveZ = GetItemBottom(frame) - GetItemBottom(fan) + GetFanBottomHorizontalWidth(fan) / 2f + bottomOffset;
                    isHorizontal = true;
                }
            }
            else if (fan is DoorFanSliding)
            {
                DoorFanSliding slidingFan = fan as DoorFanSliding;

                // Sliding fans use the same vertical placement as casement fans.
                if (GetFanLockDirection(slidingFan) == enFanLockDirection.VertLeft)
                {
                    dxfInfo = (DxfInfo)GetDxfInfoByMaterial(dxfHelper, GetLeftFanMaterialId(fan));
                    moveY = (float)GetDoorItemTransY(GetFanLeftItem(modelItem));
                    mirrorTrans = new Transformation();
                    MirrorTransformation(mirrorTrans, GetPlaneYZ());
                    moveX = GetItemLeft(fan) - frameLeft + GetFanLeftVerticalWidth(fan) / 2f;
                    moveZ = GetItemHeight(frame) - (GetItemTop(fan) - GetItemTop(frame) + GetFanActualHeight(fan) / 2f) + bottomOffset;
                }
                else if (GetFanLockDirection(slidingFan) == enFanLockDirection.VertRight)
                {
                    dxfInfo = (DxfInfo)GetDxfInfoByMaterial(dxfHelper, GetRightFanMaterialId(fan));
                    moveY = (float)GetDoorItemTransY(GetFanRightItem(modelItem));
                    moveX = GetItemRight(fan) - frameLeft - GetFanRightVerticalWidth(fan) / 2f;
                    moveZ = GetItemHeight(frame) - (GetItemTop(fan) - GetItemTop(frame) + GetFanActualHeight(fan) / 2f) + bottomOffset;
                }
                else
                {
                    // A sliding fan with any other lock direction returns here, after materials
                    // were merged but before any child item is created.
                    return;
                }
            }

            //内侧锁
            TDDoorItem innerItem = new TDDoorItem();
            // The shared counter goes up once per item, so inner and outer names differ, e.g.
            // "stock_Inner_7_End" and "stock_Outer_8_End".
            ImportCount++;
            // With no stock string, the name is the stock string itself, without the suffix.
            SetDoorItemName(innerItem, materialStock != "" ? ConcatStrings2(new object[] { materialStock, "_Inner_", ImportCount, "_End" }) : materialStock);
            AddDoorItemToCollection(GetDoorItemChildren(modelItem), innerItem);

            //外侧锁
            TDDoorItem outerItem = new TDDoorItem();
            ImportCount++;
            SetDoorItemName(outerItem, materialStock != "" ? ConcatStrings2(new object[] { materialStock, "_Outer_", ImportCount, "_End" }) : materialStock);
            AddDoorItemToCollection(GetDoorItemChildren(modelItem), outerItem);

            // Each entity is cloned so the reader's entities stay unchanged for the second loop.
            Entity[] entities = (Entity[])GetReadFileEntities(lockReader);
            for (int i = 0; i < entities.Length; i++)
            {
                Entity entity = (Entity)CloneEntity(entities[i]);
                // Mirroring comes before the rotations, so it flips the model in its own file
                // coordinates.
                if (mirrorTrans != null)
                {
                    TransformEntity2(entity, mirrorTrans);
                }

                //旋转一下锁的方向对齐
                RotateEntity(entity, Math.PI / 2, GetAxisXVector());
                // Horizontal locks get a further -90 degrees about Y to lie along the rail.
                if (isHorizontal)
                {
                    RotateEntity(entity, -Math.PI / 2, GetAxisYVector());
                }

                // Translations run in a fixed order: the side item's Y offset, then the X/Z lock
                // centre, then the caller's lock offset.
                TranslateEntity(entity, new Vector3D((Point3D)GetOriginPoint(), new Point3D(0, moveY, 0)));
                Point3D lockPoint = new Point3D(moveX, 0, moveZ);
                Vector3D lockVector = new Vector3D(new Point3D(0, 0, 0), lockPoint);
                TranslateEntity(entity, lockVector);
                TranslateEntity(entity, vectLockTranslate);
                innerItem.ItemEntitys.Add(entity);
            }

            // The outer copy is built from the same read entities with the same rotations.
            entities = (Entity[])GetReadFileEntities(lockReader);
            for (int i = 0; i < entities.Length; i++)
            {
                Entity entity = (Entity)CloneEntity(entities[i]);
                if (mirrorTrans != null)
                {
                    TransformEntity2(entity, mirrorTrans);
                }

                RotateEntity(entity, Math.PI / 2, GetAxisXVector());
                if (isHorizontal)
                {
                    RotateEntity(entity, -Math.PI / 2, GetAxisYVector());
                }

                //以型材厚度的一半为镜像面,生成外侧锁
                if (dxfInfo != null)
                {
                    Transformation outerTrans = new Transformation();
                    // The three points span the plane y = h/2, parallel to XZ, so each Y becomes h
                    // - Y; with h = 60 a point at Y 5 moves to Y 55, the other face of the
                    // profile.
                    Plane mirrorPlane = new Plane(new Point3D(0, GetDxfHeight(dxfInfo) / 2d, 0), new Point3D(-1, GetDxfHeight(dxfInfo) / 2d, 0), new Point3D(0, GetDxfHeight(dxfInfo) / 2d, 1));
                    MirrorTransformation(outerTrans, mirrorPlane);
                    TransformEntity2(entity, outerTrans);
                }

                // The outer copy gets the same translations as the inner one, so the two sit
                // mirrored about the profile's mid-thickness.
                TranslateEntity(entity, new Vector3D((Point3D)GetOriginPoint(), new Point3D(0, moveY, 0)));
                Point3D lockPoint = new Point3D(moveX, 0, moveZ);
                Vector3D lockVector = new Vector3D(new Point3D(0, 0, 0), lockPoint);
                TranslateEntity(entity, lockVector);
                TranslateEntity(entity, vectLockTranslate);
                outerItem.ItemEntitys.Add(entity);
            }
        }

        #region 构造函数
        public ModelHelper()
        {
            RunChannelMaintenance();
            AttachInstance(this);
        }
        #endregion

        internal static object ConcatThree(object first, object second, object third)
        {
            // Each argument is cast to string, so a non-string value throws InvalidCastException.
            return string.Concat((string)first, (string)second, (string)third);
        }

        /// <summary>
        /// Returns a constant; its callers cannot be seen here.
        /// </summary>
        internal static bool AlwaysTrue()
        {
            return true;
        }

        internal static bool AlwaysFalse()
        {
            return false;
        }

        internal static object ConcatTwo(object first, object second)
        {
            return string.Concat((string)first, (string)second);
        }

        /// <summary>
        /// Forwards a name cast to string to LoadDxfInfo and returns its result as object.
        /// </summary>
        internal static object LoadDxfInfoFromName(object name)
        {
            return LoadDxfInfo((string)name);
        }

        /// <summary>
        /// Casts the first argument to ModelProcess and the other three to string before
        /// forwarding.
        /// </summary>
        internal static object GetSplitJointInfo(object process, object first, object second, object third)
        {
            return GetDxfSplitJointInfo((ModelProcess)process, (string)first, (string)second, (string)third);
        }

        internal static bool IsDifferentString(object first, object second)
        {
            // Uses the string inequality operator, which compares by value, not by reference.
            return (string)first != (string)second;
        }

        internal static object ConcatStrings(object values)
        {
            // The argument must be a string array; any other type fails the cast.
            return string.Concat((string[])values);
        }

        internal static object ForwardValue(object value)
        {
            // Passes the value through unchanged to the split-joint reader and returns its result.
            return ReadSplitJointInfo(value);
        }

        internal static object ConcatFour(object first, object second, object third, object fourth)
        {
            return string.Concat((string)first, (string)second, (string)third, (string)fourth);
        }

        internal static object ForwardObject(object value)
        {
            // Passes the value through unchanged to the lap-joint reader and returns its result.
            return ReadLapJointInfo(value);
        }

        internal static bool IsSameString(object first, object second)
        {
            // Uses the string equality operator, which compares characters by value.
            return (string)first == (string)second;
        }

        internal static object GetDirectory(object path)
        {
            // Returns the directory part of the path string via Path.GetDirectoryName.
            return Path.GetDirectoryName((string)path);
        }

        internal static bool Is64BitProcess()
        {
            // Reports whether the process runs as 64-bit.
            return Environment.Is64BitProcess;
        }

        internal static bool FileExists(object path)
        {
            // Returns whether a file exists at the path, after casting it to string.
            return File.Exists((string)path);
        }

        internal static object LoadAssemblyFrom(object path)
        {
            // Loads the assembly from a file path into the load-from context.
            return Assembly.LoadFrom((string)path);
        }

        internal static object ListExportedTypes(object assembly)
        {
            // Returns only the public types visible outside the assembly.
            return ((Assembly)assembly).GetExportedTypes();
        }

        internal static object GetMemberName(object member)
        {
            return ((MemberInfo)member).Name;
        }

        internal static bool EqualsWithComparison(object first, object second, StringComparison comparison)
        {
            // The comparison mode sets case and culture rules; a null first argument throws
            // NullReferenceException.
            return ((string)first).Equals((string)second, comparison);
        }

        internal static bool AreTypesDifferent(Type first, Type second)
        {
            // Compares the two Type objects with the Type inequality operator.
            return first != second;
        }

        /// <summary>
        /// Turns a runtime type handle back into its Type object.
        /// </summary>
        internal static Type TypeFromHandle(RuntimeTypeHandle handle)
        {
            return Type.GetTypeFromHandle(handle);
        }

        internal static bool AreConstructorsDifferent(object first, object second)
        {
            // Casts both arguments to ConstructorInfo before comparing them with the inequality
            // operator.
            return (ConstructorInfo)first != (ConstructorInfo)second;
        }

        /// <summary>
        /// The argument array must match the constructor's parameters in count and type.
        /// </summary>
        internal static object InvokeConstructor(object constructor, object args)
        {
            return ((ConstructorInfo)constructor).Invoke((object[])args);
        }

        internal static object InvokeMethod(object method, object target, object args)
        {
            // Pass a null target for static methods; exceptions thrown by the invoked method
            // arrive wrapped in TargetInvocationException.
            return ((MethodBase)method).Invoke(target, (object[])args);
        }

        internal static DialogResult ShowMessage(object text)
        {
            // Shows a modal message box and returns the button the user pressed.
            return MessageBox.Show((string)text);
        }

        internal static object GetCurveStartPoint(object curve)
        {
            // Reads the curve's start point through the ICurve interface.
            return ((ICurve)curve).StartPoint;
        }

        internal static bool PointsEqual(object first, object second)
        {
            // Compares points with Point3D.Equals after unboxing both arguments.
            return ((Point3D)first).Equals((Point3D)second);
        }

        /// <summary>
        /// Returns a clone of the 2D point, typed as object.
        /// </summary>
        internal static object ClonePoint2D(object point)
        {
            return ((Point2D)point).Clone();
        }

        /// <summary>
        /// A null list is skipped rather than throwing.
        /// </summary>
        internal static void ClearEntityList(object list) { if (list != null) ((List<Entity>)list).Clear(); }
        internal static object GetItemChildren(object item) => ((DoorItem)item).ChildItems;
        internal static object GetDoorItemFromItem(object item) => ((TDDoorItem)item).FromItem;
        internal static object GetFanLockMaterialStock(object fan) => ((DoorFan)fan).LockMaterialStock;
        /// <summary>
        /// Writes to the trace listeners, which the lock import uses to log its stock parts and
        /// path.
        /// </summary>
        internal static void WriteLogEntry(object text) { System.Diagnostics.Trace.WriteLine((string)text); }
        internal static object CombinePaths(object first, object second) => Path.Combine((string)first, (string)second);
        internal static object GetStartupPath() => Application.StartupPath;
        internal static object ReplaceString(object text, object oldValue, object newValue) => ((string)text).Replace((string)oldValue, (string)newValue);
        /// <summary>
        /// Path.Combine restarts at any later part that is rooted, so a rooted material folder
        /// would drop the startup path.
        /// </summary>
        internal static object CombinePathArray(string[] parts) => Path.Combine(parts);
        internal static float GetSegmentThickness(object segment) => ((FrameSegment)segment).Thickness;
        /// <summary>
        /// Runs the reader's work directly on the calling thread.
        /// </summary>
        internal static void RunWorkUnit(object reader) { ((ReadFileAsynch)reader).DoWork(); }
        internal static object GetLayoutMaterials(object viewport) => ((ViewportLayout)viewport).Materials;
        /// <summary>
        /// Dictionary.Add throws on a key that is already present, which is why the import checks
        /// ContainsKey first.
        /// </summary>
        internal static void AddMaterialToDictionary(object materials, string key, Material material) { ((Dictionary<string, Material>)materials).Add(key, material); }
        /// <summary>
        /// Returns the page that holds the door item, as found by FindPage.
        /// </summary>
        internal static object FindItemPage(object item) => ((DoorItem)item).FindPage();
        internal static int DoorFrameListCount(List<DoorFrame> frames) => frames.Count;
        internal static float GetItemLeft(object item) => ((DoorItem)item).Left;
        internal static float GetItemTop(object item) => ((DoorItem)item).Top;
        internal static float GetItemRight(object item) => ((DoorItem)item).Right;
        internal static float GetItemBottom(object item) => ((DoorItem)item).Bottom;
        internal static float GetItemHeight(object item) => ((DoorItem)item).Height;
        internal static enFanLockDirection GetFanLockDirection(object fan) => ((DoorFan)fan).FanLockDirection;
        /// <summary>
        /// Looks up the profile's DXF info by material id; the import treats a null result as
        /// having no mirror plane for the outer lock.
        /// </summary>
        internal static object GetDxfInfoByMaterial(object dxfHelper, long materialId) => ((DxfHelper)dxfHelper).GetDxfInfo(materialId);
        internal static long GetLeftFanMaterialId(object fan) => ((DoorFan)fan).LeftFanMaterialID;
        internal static long GetRightFanMaterialId(object fan) => ((DoorFan)fan).RightFanMaterialID;
        /// <summary>
        /// Returns the Y translation already stored on a 3D door item; the lock follows this so it
        /// sits on the same stile or rail.
        /// </summary>
        internal static double GetDoorItemTransY(object item) => ((TDDoorItem)item).TransY;
        internal static object GetFanLeftItem(object item) => ((TDDoorFan)item).LeftItem;
        internal static object GetFanRightItem(object item) => ((TDDoorFan)item).RightItem;
        /// <summary>
        /// Turns the given transformation into a mirror across the plane.
        /// </summary>
        internal static void MirrorTransformation(Transformation trans, Plane plane) { trans.Mirror(plane); }
        internal static Plane GetPlaneYZ() => Plane.YZ;
        internal static float GetFanLeftVerticalWidth(object fan) => ((DoorFan)fan).LeftVerticalWidth;
        internal static float GetFanRightVerticalWidth(object fan) => ((DoorFan)fan).RightVerticalWidth;
        internal static float GetFanTopHorizontalWidth(object fan) => ((DoorFan)fan).TopHorizontalWidth;
        internal static float GetFanBottomHorizontalWidth(object fan) => ((DoorFan)fan).BottomHorizontalWidth;
        internal static float GetFanActualWidth(object fan) => ((DoorFan)fan).Width;
        internal static float GetFanActualHeight(object fan) => ((DoorFan)fan).Height;
        internal static void SetDoorItemName(object item, object name) { ((TDDoorItem)item).Name = (string)name; }
        /// <summary>
        /// string.Concat over objects calls ToString on each one, so the integer counter becomes
        /// its digits in the item name.
        /// </summary>
        internal static object ConcatStrings2(object[] values) => string.Concat(values);
        internal static void AddDoorItemToCollection(object children, TDDoorItem item) { ((TDDoorItemCollection)children).Add(item); }
        internal static object GetReadFileEntities(object reader) => ((ReadFileAsynch)reader).Entities;
        internal static object CloneEntity(object entity) => ((Entity)entity).Clone();
        internal static void TransformEntity2(object entity, Transformation trans) { ((Entity)entity).TransformBy(trans); }
        /// <summary>
        /// Rotates the entity by an angle in radians about an axis through the origin.
        /// </summary>
        internal static void RotateEntity(object entity, double angle, Vector3D axis) { ((Entity)entity).Rotate(angle, axis); }
        internal static Vector3D GetAxisXVector() => Vector3D.AxisX;
        internal static Vector3D GetAxisYVector() => Vector3D.AxisY;
        /// <summary>
        /// Moves the entity in place by the given vector.
        /// </summary>
        internal static void TranslateEntity(object entity, Vector3D v) { ((Entity)entity).Translate(v); }
        internal static object GetOriginPoint() => Point3D.Origin;
        /// <summary>
        /// Returns the profile's height, which the outer-lock mirror treats as the profile
        /// thickness along Y.
        /// </summary>
        internal static double GetDxfHeight(object dxfInfo) => ((DxfInfo)dxfInfo).Height;

        // Constructor hooks (obfuscation leftovers); the files show no behaviour for them.
        static void RunChannelMaintenance() { }
        static void AttachInstance(ModelHelper helper) { }
    }
}
