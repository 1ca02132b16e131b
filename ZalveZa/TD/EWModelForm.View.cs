// The lost piece of EWModelForm: its model view (ewControl1, whose mouse handlers EWModelForm.cs holds),
// created before InitializeComponent, and Build, which shows the parts of every DxfHelper in it as ModelForm.Build does.
using System.Collections.Generic;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using ZalveZa.TD.DxfCommon;

namespace ZalveZa.TD
{
    public partial class EWModelForm
    {
        private ViewportLayout ewControl1;

        private void InitializeModelView()
        {
            ewControl1 = new ViewportLayout();
            ewControl1.Dock = DockStyle.Fill;
            ewControl1.MouseClick += ewControl1_MouseClick;
            ewControl1.MouseDown += ewControl1_MouseDown;
            ewControl1.MouseUp += ewControl1_MouseUp;
        }

        public void Build()
        {
            if (ewControl1.Parent == null)
                panel1.Controls.Add(ewControl1);
            ewControl1.Entities.Clear();
            onDicCombineItem.Clear();
            foreach (DxfHelper dxf in dxfHelpers.Values)
            {
                foreach (TDDoorItem item in dxf.ModelItems)
                {
                    List<TDDoorItem> items = new List<TDDoorItem>();
                    dxf.FindAllTDDoorItem(ref items, item);
                    foreach (TDDoorItem tditem in items)
                    {
                        AddCombineItem(tditem);
                        ewControl1.Entities.AddRange(tditem.ItemEntitys);
                    }
                }
            }
        }
    }
}
