/*
 * A Windows Forms user control for a fitting put-mode picture: it holds a PictureBox and a context
 * menu, plus state for a list of placement points, a string-keyed dictionary of those points, the
 * last clicked place, the mouse-down point and a FanPutMode. Public methods take place numbers,
 * codes and IDs to add, update or delete places, reset them from a DataView, and save. Private
 * handlers with mouse, paint and resize signatures sit beside those methods. Selection is
 * announced through a public delegate field, and place changes through a custom event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.Base;
using ZalveZa.DoorDesign.PutMode;

namespace ZalveZa.WP.Controls.WPFitting
{
    public class WPFittingPutModePictureItem : UserControl
    {
        /// <summary>
        /// Container for designer-created components; Dispose releases it when it is not null.
        /// </summary>
        private IContainer components;
        private PictureBox picMain;

        /// <summary>
        /// 配件摆位单选择事件
        /// </summary>
        public ZalveZa.WP.IArgs.TSFittingPutModePictureItemSelectedHandler TSFittingPutModePictureItemSelectedEvent;

        private ZalveZa.WP.IArgs.TSFittingPutModePictureItemPlaceChangeHander _placeChangeHandler;

        /// <summary>
        /// 配件摆位单摆位点改变事件
        /// </summary>
        public event ZalveZa.WP.IArgs.TSFittingPutModePictureItemPlaceChangeHander TSFittingPutModePictureItemPlaceChangeEvent
        {
            add
            {
            }
            remove
            {
            }
        }

        private ContextMenuStrip _menu;

        private WPFittingPlace mClickedPlace;

        private long _fittingPutModePictureID;

        public long FittingPutModePictureID
        {
            get { return 0L; }
            set { }
        }

        private int _pictureUnitID;

        public int PictureUnitID
        {
            get { return 0; }
            set { }
        }

        private long _fittingPutModeID;

        public long FittingPutModeID
        {
            get { return 0L; }
            set { }
        }

        private int _putModePictureUnitID;

        public int PutModePictureUnitID
        {
            get { return 0; }
            set { }
        }

        private bool _isSelected;

        /// <summary>
        /// 标记是否已被选择
        /// </summary>
        public bool IsSelected
        {
            get { return true; }
            set { }
        }

        private bool _isChanged;

        public bool IsChanged
        {
            get { return true; }
        }

        private bool _editable;

        public bool Editable
        {
            get { return true; }
            set
            {
            }
        }

        private bool _mouseRight;

        public bool MouseRight
        {
            get { return true; }
            set
            {
            }
        }

        private object _tag;

        /// <summary>
        /// Declared with new, so it hides Control.Tag instead of overriding it; code holding this
        /// control as a Control or UserControl reaches the base Tag, not this one.
        /// </summary>
        public new object Tag
        {
            get { return null; }
            set
            {
            }
        }

        private List<WPFittingPlace> _wpFittingPlace;

        /// <summary>
        /// 图片板中的摆位点
        /// </summary>
        public List<WPFittingPlace> WPFittingPlace
        {
            get { return null; }
            set
            {
            }
        }

        private Point _mouseDownPoint;

        private Dictionary<string, WPFittingPlace> _placeDictionary;

        private FanPutMode _fanPutMode;

        public string strCodeChange;

        public WPFittingPutModePictureItem()
        {
        }

        private void _onPlaceMenuOperationClick(object e, MouseEventArgs g)
        {
        }

        /// <summary>
        /// Calling the base method raises the Load event, so handlers attached to Load still run.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        private DataView GetCurrentDataView()
        {
            return null;
        }

        private WPFittingPlace ConvertFittingPlace(DataRowView row)
        {
            return null;
        }

        public WPFittingPlace AddPlace(int iPlaceNumber, string strPlaceCode, long lngFittingPutModePlaceID, Point? p)
        {
            return null;
        }

        private void DeletePlace(object e, MouseEventArgs g)
        {
        }

        private void UpdatePlace(object e, MouseEventArgs g)
        {
        }

        /// <summary>
        /// This public overload and the private mouse-handler UpdatePlace share a name, and the
        /// compiler picks between them by parameter list; DeletePlace at 183 pairs with its handler
        /// the same way.
        /// </summary>
        public void UpdatePlace(int iPlaceNumber, long lngFittingPutModePlaceID, int iPlaceNumberNew, string strPlaceCodeNew)
        {
        }

        public void DeletePlace(int iPlaceNumber)
        {
        }

        public void ResetPlace(DataView dv)
        {
        }

        public void Save()
        {
        }

        private void _onPlacePaint(object e, PaintEventArgs g)
        {
        }

        public void SetPutMode(int iPictureUnitID)
        {
        }

        private void onResize(object e, EventArgs g)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose (disposing true), not
            // during finalization, and the null check covers a control whose container was never
            // created.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base call runs after the components are released and frees the control's own
            // window handle and child controls.
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
        }
    }
}
