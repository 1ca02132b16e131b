namespace App.Views.Sizing
{
    using System;
    using System.Drawing;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    internal partial class ImagePanel : Control
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ImagePanel()
        {
            ResetState();
            cwn(this);
            this.InitializeComponent();
        }

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(GetTypeOf(typeof(ImagePanel).TypeHandle));
            PauseLayout(this);
            SetBackgroundImage(this, (System.Drawing.Image)GetResourceObject(resources, "$this.BackgroundImage"));
            SetBackgroundLayout(this, ImageLayout.None);
            SetClientSize(this, new System.Drawing.Size(32, 29));
            RestoreLayout(this, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResetState()
        {
            Bootstrap.Bootstrapper.Initialize();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsReady()
        {
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsStopped()
        {
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static System.Type GetTypeOf(System.RuntimeTypeHandle handle)
        {
            return System.Type.GetTypeFromHandle(handle);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PauseLayout(object control)
        {
            ((Control)control).SuspendLayout();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static object GetResourceObject(object resources, object name)
        {
            return ((ResourceManager)resources).GetObject((string)name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBackgroundImage(object control, object image)
        {
            ((Control)control).BackgroundImage = (Image)image;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetBackgroundLayout(object control, ImageLayout layout)
        {
            ((Control)control).BackgroundImageLayout = layout;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetClientSize(object control, Size size)
        {
            ((Control)control).ClientSize = size;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RestoreLayout(object control, bool performLayout)
        {
            ((Control)control).ResumeLayout(performLayout);
        }
    }
}
