/*
 * A permission-aware query control that hands its work to a BDBOMDoorParm4BatchControl_Query
 * presenter built from the page parameters and the control's child controls. The base class learns
 * the presenter type from PresentationQueryType and gets the instance through
 * OnGetPresentationQuery. A parent control attached through ParentControl reaches the presenter as
 * a FactorySeriesBatchControl only if the presenter already exists when it is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ZalveZa.UIBase_Perm;
using ZalveZa.BaseType;
using ZalveZa.Presentation;
using ZENROVIO.Base;
using ZENROVIO.Base.TypeDef;
using ZENROVIO.Base.Interface;
using ZalveZa.BD.Presentation;

namespace ZalveZa.BD.WPFactorySeries
{
	/// <summary>
	/// Summary description for BDBOMDoorParm4BatchControl.
	/// </summary>
	public partial class BDBOMDoorParm4BatchControl : UIQueryPerm
	{
        /// <summary> 
        /// 必须的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;

        private BDBOMDoorParm4BatchControl_Query m_Presentation = null;

        /// <summary>
        /// The parent is stored even when no presenter exists yet, but it is not passed to a
        /// presenter created later, so ParentControl must be set after OnGetPresentationQuery has
        /// run for the presenter to see it.
        /// </summary>
        private Control m_ParentControl = null;

        public Control ParentControl
        {
            get
            {
                return m_ParentControl;
            }
            set
            {
                m_ParentControl = value;
                // Because of the as cast, a parent that is not a FactorySeriesBatchControl sets
                // the presenter's link to null instead of throwing.
                if (m_Presentation != null)
                    m_Presentation.mFactorySeriesBatchControl = value as FactorySeriesBatchControl;
            }
        }

        /// <summary>
        /// UIQuery方法继承的抽象属性：PresentationQueryType是返回当前查询窗体的Presentation类型（继承自TS.Win.Presentation.PresentationQuery），
        /// 由TS.Win.UIBase.UIQueryHelper.GetPresentationQuery()方法调用,用以执行UIQuery方法继承的受保护的抽象方法OnGetPresentationQuery()。
        /// </summary>
        protected override Type PresentationQueryType
        {
            get
            {
                return typeof(BDBOMDoorParm4BatchControl_Query);
            }
        }

        /// <summary>
        /// UIQuery方法继承的抽象方法：OnGetPreasentatoinQuery()返回在特定的UIBase下的Presentation(当前window form)
        /// 
        /// </summary>
        /// <returns>ZalveZa.Presentation.PresentationQuery</returns>
        protected override PresentationQuery OnGetPresentationQuery()
        {
                // Each call builds a fresh presenter and replaces the stored one, so the new
                // presenter does not receive an earlier ParentControl value.
                this.m_Presentation = new BDBOMDoorParm4BatchControl_Query(this.PageParms, this.Controls);
            return this.m_Presentation;
        }

		#region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器
        /// 修改此方法的内容。
        /// </summary>
		private void InitializeComponent()
		{
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
		#endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

    }

}
