/*
 * Partial UIDefine form that names its field adapter type and its edit presentation type, and
 * releases its designer component container when it is disposed.
 */
using System;

using ZalveZa.UIBase;

namespace ZalveZa.RP
{
    public partial class RPSupplierAdvancePayment_d : UIDefine
    {
        protected override Type AdapterFieldType
        {
            get
            {
                return typeof(Adapter.RPSupplierAdvancePayment_Field);
            }
        }
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit dispose and when it exists; the base
            // Dispose runs in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
        protected override Type PresentationEditType
        {
            get
            {
                return typeof(SupplierAdvancePaymentEditing.AdvancePaymentEditPermission);
            }
        }
    }
}
