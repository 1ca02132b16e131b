// A plain stand-in for the docking library's container of dockable forms (the pages of 058, 061, 064, 066, 068
// host their panes in one): the forms added to it are shown inside it, docked to the side their DockForm call
// names (beside another docked form when one is given); no dragging, floating or auto-hide. Written from its
// callers; only the members they call.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZalveZa.Jalnelia.Public.Docking.Enums;
using ZalveZa.Jalnelia.Public.Docking.Helpers;
using ZalveZa.Jalnelia.Public.Docking.IEventArgs;

namespace ZalveZa.Jalnelia.Public.Docking
{
    public class DockContainer : UserControl
    {
        private readonly List<DockableFormInfo> forms = new List<DockableFormInfo>();

        /// <summary>Raised when a docked form is asked to close; a handler may set Cancel.</summary>
        public event EventHandler<DockableFormClosingEventArgs> FormClosing;

        // Never sized to nothing (a page squeezed by its tool bars): Mono maps a shown child form that grows back from
        // zero size, and the form answers the mapping by setting its bounds again, without end.
        // Nor is the form filling it squeezed to nothing by the side ones: the container keeps room for them and one pixel.
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            base.SetBoundsCore(x, y, Math.Max(width, MinimumExtent(this, true)), Math.Max(height, MinimumExtent(this, false)), specified);
        }

        // (also when a form comes in after the container was laid out, as pages dock their forms when they load)
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            KeepRoom(this);
        }

        private static void KeepRoom(Control host)
        {
            int width = MinimumExtent(host, true), height = MinimumExtent(host, false);
            if (host.Width < width || host.Height < height)
                host.Size = new System.Drawing.Size(Math.Max(host.Width, width), Math.Max(host.Height, height));
        }

        /// <summary>One pixel more than the side-docked children take across (widths) or down (heights).</summary>
        private static int MinimumExtent(Control host, bool across)
        {
            int extent = 1;
            foreach (Control c in host.Controls)
            {
                if (across && (c.Dock == DockStyle.Left || c.Dock == DockStyle.Right))
                    extent += c.Width;
                if (!across && (c.Dock == DockStyle.Top || c.Dock == DockStyle.Bottom))
                    extent += c.Height;
            }
            return extent;
        }

        /// <summary>The place a docked form shares with one docked beside it, kept from being squeezed as the container is.</summary>
        private class SharedPlace : Panel
        {
            protected override void OnControlAdded(ControlEventArgs e)
            {
                base.OnControlAdded(e);
                KeepRoom(this);
            }

            protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
            {
                base.SetBoundsCore(x, y, Math.Max(width, MinimumExtent(this, true)), Math.Max(height, MinimumExtent(this, false)), specified);
            }
        }

        /// <summary>Takes a form into the container (not yet shown: DockForm places it).</summary>
        public DockableFormInfo Add(Form form, zAllowedDock allowedDock, Guid identifier)
        {
            form.TopLevel = false;
            form.FormBorderStyle = FormBorderStyle.None;
            form.FormClosing += delegate(object sender, FormClosingEventArgs e)
            {
                DockableFormClosingEventArgs args = new DockableFormClosingEventArgs();
                args.Form = form;
                if (FormClosing != null)
                    FormClosing(this, args);
                e.Cancel = args.Cancel;
            };
            DockableFormInfo info = new DockableFormInfo();
            info.DockableForm = form;
            forms.Add(info);
            return info;
        }

        /// <summary>Docks the form to a side of the container (Fill takes what the others leave).</summary>
        public void DockForm(DockableFormInfo info, DockStyle dock, zDockMode mode)
        {
            Place(info, this, dock, mode);
        }

        /// <summary>Docks the form to a side of the space another docked form holds.</summary>
        public void DockForm(DockableFormInfo info, DockableFormInfo beside, DockStyle dock, zDockMode mode)
        {
            Form other = beside.DockableForm;
            Control host = other.Parent;
            if (!(host is Panel))
            {
                // the other form gets a panel of its own place and size to share with this one
                Panel panel = new SharedPlace();
                panel.Dock = other.Dock;
                panel.Size = other.Size;
                int index = host.Controls.GetChildIndex(other);
                host.Controls.Add(panel);
                host.Controls.SetChildIndex(panel, index);
                panel.Controls.Add(other);
                other.Dock = DockStyle.Fill;
                host = panel;
            }
            Place(info, host, dock, mode);
        }

        private static void Place(DockableFormInfo info, Control host, DockStyle dock, zDockMode mode)
        {
            Form form = info.DockableForm;
            info.Dock = dock;
            info.DockMode = mode;
            form.Dock = dock;
            host.Controls.Add(form);
            // the filling control must come first in z-order so the side ones are laid out before it
            if (dock == DockStyle.Fill)
                form.BringToFront();
            else
                form.SendToBack();
            form.Show();
        }

        /// <summary>Takes a docked form out of the container (its place is left to the others).</summary>
        public void Remove(DockableFormInfo info)
        {
            Form form = info.DockableForm;
            if (form.Parent != null)
                form.Parent.Controls.Remove(form);
            forms.Remove(info);
        }

        /// <summary>The record of a form added to this container (null for any other form).</summary>
        public DockableFormInfo GetFormInfo(Form form)
        {
            return forms.Find(delegate(DockableFormInfo f) { return f.DockableForm == form; });
        }
    }
}
