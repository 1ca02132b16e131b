/*
 * User control that shows one parameter as a picture on top, with a name label and a value box
 * beneath. Its properties pass straight through to those child controls, and text is trimmed of
 * trailing spaces on both write and read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Data.Common;
using ZalveZa.BaseType.TSEntity;
using ZalveZa.BaseType.ParamConfig;
using ZalveZa.BaseType.EABase;
using ZalveZa.UIControl;
using ZalveZa.BaseType;
using ZalveZa.UIBase.CommonPage;
using ZalveZa.Constants;

namespace ZalveZa.BD.SLDoorGlass.SLFactory
{
    public partial class SLFactoryItem : System.Windows.Forms.UserControl
    {
        private Int64 mSeriesParamValueID = 0;
        public Int64 SeriesParamValueID
        {
            get { return mSeriesParamValueID; }
            set { mSeriesParamValueID = value; }
        }

        public String ParmValue
        {
            // Assigning null throws, because TrimEnd is called on the value.
            set { this.txtValue.Text = value.TrimEnd(); }
            get { return this.txtValue.Text.TrimEnd(); }
        }

        public String ParmName
        {
            set { this.lblParmName.Text = value.TrimEnd(); }
            get { return this.lblParmName.Text.TrimEnd(); }
        }

        public String ParameterImageStr
        {
            // The image's stored string form goes through the picture control's own conversion.
            set { this.tsPicItem.Value4DBSet(value); }
            get { return (String)this.tsPicItem.Value4DBGet(); }
        }

        public Image ParameterImageImg
        {
            set { this.tsPicItem.Image = value; }
            get { return this.tsPicItem.Image; }
        }

        public SLFactoryItem()
        {
            InitializeComponent();
            // Replaces the designer's StretchImage, so the picture box sizes itself to the image
            // instead.
            this.tsPicItem.SizeMode = PictureBoxSizeMode.AutoSize;
        }
    }
}
