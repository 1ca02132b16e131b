/*
 * Shows a page with a tree of operation groups and a toolbar on the left, and child field-control
 * pages in a panel on the right. The constructor builds the layout and, when page parameters are
 * given, creates a presentation query by reflection and subscribes to its events. The presenter
 * gets its toolbar and tree adapters from virtual factory members that subclasses can override.
 * Child pages are cached by a key taken from each open request: the first request creates a page,
 * and later requests reuse it and run its query again. Static operation start and end events
 * disable the tree and then enable it again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ZalveZa.BaseType;
using ZalveZa.Controls;
using ZalveZa.IUI;
using ZalveZa.Presentation;
using ZalveZa.SBBase.Adapter;
using ZalveZa.SBBase.Presentation;
using ZalveZa.Styles;
using ZalveZa.UIBase;
namespace ZalveZa.SBBase
{
	public class PermissionControl : UIPageBase
	{
		private PermissionControl_Query presentation;
		private StringDict pgParms;
		/// <summary>
		/// Holds child pages, keyed by the first ';'-separated part of the request tag with
		/// trailing whitespace trimmed. A page's entry is removed when that page raises
		/// SWClosePage.
		/// </summary>
		private Dictionary<string, IPageApp> appDict;
		private IContainer components = null;
		private ERPToolStrip tsCommand;
		protected Panel pnlPermissionControl;
		private Panel pnlFieldControl;
		private Panel pnlOperationGroup;
		private TreeView tvOperationGroup;
		private Panel pnlButton;
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (this.components != null)
				{
					this.components.Dispose();
				}
				OperationEvent.OperationStart -= new EventHandler(this.PermissionControl_SBStart);
				OperationEvent.OperationEnd -= new EventHandler(this.PermissionControl_SBEnd);
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.tsCommand = new ERPToolStrip();
			this.pnlPermissionControl = new Panel();
			this.pnlFieldControl = new Panel();
			this.pnlOperationGroup = new Panel();
			this.tvOperationGroup = new TreeView();
			this.pnlButton = new Panel();
			this.pnlPermissionControl.SuspendLayout();
			this.pnlOperationGroup.SuspendLayout();
			this.pnlButton.SuspendLayout();
			base.SuspendLayout();
			this.tsCommand.AutoSize = false;
			this.tsCommand.Dock = DockStyle.Fill;
			this.tsCommand.Location = new Point(0, 0);
			this.tsCommand.Name = "tsCommand";
			this.tsCommand.Size = new Size(348, 40);
			this.tsCommand.TabIndex = 4;
			this.tsCommand.Text = "tsCommand";
			this.pnlPermissionControl.Controls.Add(this.pnlFieldControl);
			this.pnlPermissionControl.Controls.Add(this.pnlOperationGroup);
			this.pnlPermissionControl.Dock = DockStyle.Fill;
			this.pnlPermissionControl.Location = new Point(0, 0);
			this.pnlPermissionControl.Name = "pnlPermissionControl";
			this.pnlPermissionControl.Size = new Size(809, 563);
			this.pnlPermissionControl.TabIndex = 14;
			this.pnlFieldControl.Dock = DockStyle.Fill;
			this.pnlFieldControl.Location = new Point(348, 0);
			this.pnlFieldControl.Name = "pnlFieldControl";
			this.pnlFieldControl.Size = new Size(461, 563);
			this.pnlFieldControl.TabIndex = 4;
			this.pnlOperationGroup.Controls.Add(this.tvOperationGroup);
			this.pnlOperationGroup.Controls.Add(this.pnlButton);
			this.pnlOperationGroup.Dock = DockStyle.Left;
			this.pnlOperationGroup.Location = new Point(0, 0);
			this.pnlOperationGroup.Name = "pnlOperationGroup";
			this.pnlOperationGroup.Size = new Size(348, 563);
			this.pnlOperationGroup.TabIndex = 1;
			this.tvOperationGroup.Dock = DockStyle.Fill;
			this.tvOperationGroup.Location = new Point(0, 40);
			this.tvOperationGroup.Name = "tvOperationGroup";
			this.tvOperationGroup.Size = new Size(348, 523);
			this.tvOperationGroup.TabIndex = 0;
			this.pnlButton.Controls.Add(this.tsCommand);
			this.pnlButton.Dock = DockStyle.Top;
			this.pnlButton.Location = new Point(0, 0);
			this.pnlButton.Name = "pnlButton";
			this.pnlButton.Size = new Size(348, 40);
			this.pnlButton.TabIndex = 15;
			base.AutoScaleDimensions = new SizeF(6f, 12f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.Controls.Add(this.pnlPermissionControl);
			this.Name = "PermissionControl";
			this.Size = new Size(809, 563);
			this.pnlPermissionControl.ResumeLayout(false);
			this.pnlOperationGroup.ResumeLayout(false);
			this.pnlButton.ResumeLayout(false);
			base.ResumeLayout(false);
		}
		public PermissionControl(StringDict pageParms)
		{
			this.appDict = new Dictionary<string, IPageApp>();
			base.SuspendLayout();
			this.InitializeComponent();
			// Runs after InitializeComponent, because tsCommand only exists from that point on.
			this.tsCommand.RenderMode = Styles.Sheet.TSToolStripRenderMode;
			this.TSStyleChanged();
			this.pgParms = pageParms;
			// With null parameters no presentation is created and no presenter handlers are
			// attached.
			if (this.pgParms != null)
			{
				PermissionControl_Query query = this.OnGetPresentationQuery();
				this.presentation = query;
				query.UIOpenChild += new UIOpenChildEventHandler(this.q_UIOpenChild);
				query.UIClose += new EventHandler(this.presenter_UIClose);
				query.UIReady += new UIReadyEventHandler(this.presenter_UIReady);
				query.UIOpenButton += new UIOpenButtonEventHandler(this.presenter_UIOpenButton);
				query.UIOpenResult += new UIOpenResultEventHandler(this.presenter_UIOpenResult);
				query.UIOpenFilter += new UIOpenFilterEventHandler(this.presenter_UIOpenFilter);
				query.UISetPageTitle += new UISetPageTitleEventHandler(this.OnPageTitleSetted);
			}
			this.pnlFieldControl.SizeChanged += new EventHandler(this.pnlFieldControl_SizeChanged);
			// Static events hold a reference to this control; Dispose unsubscribes them.
			OperationEvent.OperationStart += new EventHandler(this.PermissionControl_SBStart);
			OperationEvent.OperationEnd += new EventHandler(this.PermissionControl_SBEnd);
			base.ResumeLayout(false);
			// Skipped when a null pageParms leaves presentation unset.
			if (this.presentation != null)
			{
				this.presentation.CreateDevConfigMenu(new Control[]
				{
					this,
					this.tsCommand,
					this.pnlOperationGroup,
					this.pnlButton
				});
			}
		}
		public override void TSStyleChanged()
		{
			base.TSStyleChanged();
			this.tsCommand.BackColor = CustomStyle.ColorAppBack;
		}
		private StringDict PageParms
		{
			get
			{
				return this.pgParms;
			}
		}
		protected PermissionControl_Query Presentation
		{
			get
			{
				return this.presentation;
			}
		}
		protected virtual Type PresentationQueryType
		{
			get
			{
				return typeof(PermissionControl_Query);
			}
		}
		/// <summary>
		/// The query type needs a constructor that takes the page parameters and this control's
		/// Controls collection. If the created object is not a PermissionControl_Query, the `as`
		/// cast returns null.
		/// </summary>
		protected virtual PermissionControl_Query OnGetPresentationQuery()
		{
			return Activator.CreateInstance(this.PresentationQueryType, new object[]
			{
				this.pgParms,
				base.Controls
			}) as PermissionControl_Query;
		}
		protected virtual Type AdapterButtonType
		{
			get
			{
				return typeof(PermissionControl_tvButton);
			}
		}
		protected virtual PermissionControl_tvButton OnGetAdapterButton()
		{
			return Activator.CreateInstance(this.AdapterButtonType, new object[]
			{
				this.tsCommand
			}) as PermissionControl_tvButton;
		}
		protected virtual Type AdapterResultType
		{
			get
			{
				return typeof(PermissionControl_Result);
			}
		}
		protected virtual PermissionControl_Result OnGetAdapterResult()
		{
			return Activator.CreateInstance(this.AdapterResultType, new object[]
			{
				this.tvOperationGroup
			}) as PermissionControl_Result;
		}
		protected virtual Type AdapterCriteriaType
		{
			get
			{
				return typeof(PermissionControl_Criteria);
			}
		}
		protected virtual PermissionControl_Criteria OnGetCriteriaResult()
		{
			// Passes three null arguments, so the criteria type needs a three-parameter
			// constructor that accepts nulls.
			return Activator.CreateInstance(this.AdapterCriteriaType, new object[3]) as PermissionControl_Criteria;
		}
		private void q_UIOpenChild(object sender, UIOpenChildEventArgs e)
		{
			// Example: the tag "OPS01 ;extra" splits at ';' to "OPS01 ", and TrimEnd with no
			// characters removes the trailing whitespace, giving "OPS01".
			string key = Convert.ToString(e.Tag.ToString().Split(new char[]
			{
				';'
			})[0]).TrimEnd(new char[0]);
			IPageApp pageApp = null;
			// On a first request the page is created, cached and pre-shown, and the method returns
			// without setting e.ChildPresentation. The page only joins pnlFieldControl when it
			// raises PageReady.
			if (!this.appDict.ContainsKey(key))
			{
				pageApp = (IPageApp)RequestPage.GetPageByURLParams((string[])e.PageParms);
				this.appDict.Add(key, pageApp);
				pageApp.PageReady += new UIReadyEventHandler(this.pageApp_PageReady);
				pageApp.SWClosePage += new EventHandler(this.q_SWClosePage);
				pageApp.PreShowPage();
				return;
			}
			// On a repeat request the cached page's presentation must be a FieldControl_Query. It
			// is handed back to the caller, refreshed with the key and queried again, and the page
			// is then shown above the other pages.
			pageApp = this.appDict[key];
			FieldControl_Query fieldControlQuery = (FieldControl_Query)((UIQuery)pageApp).QueryPresentation;
			e.ChildPresentation = fieldControlQuery;
			fieldControlQuery.RefreshQuery(key);
			fieldControlQuery.PerformQuery();
			Control control = pageApp as Control;
			control.BringToFront();
			control.Visible = true;
		}
		protected virtual void presenter_UIClose(object sender, EventArgs e)
		{
			this.Close();
		}
		private void presenter_UIReady(object sender, UIReadyEventArgs e)
		{
			this.OnPageReady(e);
		}
		private void presenter_UIOpenButton(object sender, UIOpenButtonEventArgs e)
		{
			// Also tells the presenter to show a close button in the toolbar.
			e.ButtonAdapter = this.OnGetAdapterButton();
			e.ShowCloseButton = true;
		}
		private void presenter_UIOpenResult(object sender, UIOpenResultEventArgs e)
		{
			e.ResultAdapter = this.OnGetAdapterResult();
		}
		private void presenter_UIOpenFilter(object sender, UIOpenFilterEventArgs e)
		{
		}
		private void q_SWClosePage(object sender, EventArgs e)
		{
			IPageApp pageApp = sender as IPageApp;
			// The loop must break right after Remove, because changing the dictionary invalidates
			// the enumerator and the next MoveNext would throw. Only the first entry that holds
			// the sender is removed.
			using (Dictionary<string, IPageApp>.Enumerator enumerator = this.appDict.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					KeyValuePair<string, IPageApp> kvp = enumerator.Current;
					if (kvp.Value == pageApp)
					{
						this.appDict.Remove(kvp.Key);
						break;
					}
				}
			}
		}
		private void pageApp_PageReady(object sender, UIReadyEventArgs e)
		{
			// The sender must be a Control. It is docked to fill the panel and brought in front of
			// any earlier child pages.
			Control control = (Control)sender;
			control.Dock = DockStyle.Fill;
			this.pnlFieldControl.Controls.Add(control);
			control.BringToFront();
			control.Visible = true;
		}
		public override void PreShowPage()
		{
			base.PreShowPage();
			// OpenByConfig runs after the base pre-show step.
			this.Presentation.OpenByConfig();
		}
		private void OnPageTitleSetted(object sender, string InitPageTitle)
		{
			// A "_PageTitle" page parameter, with trailing whitespace trimmed, takes precedence
			// over the title the presenter supplies.
			if (this.PageParms.ContainsKey("_PageTitle"))
			{
				base.PageTitle = this.PageParms["_PageTitle"].ToString().TrimEnd(new char[0]);
			}
			else
			{
				base.PageTitle = InitPageTitle;
			}
		}
		private void pnlFieldControl_SizeChanged(object sender, EventArgs e)
		{
			// BringToFront puts a control at index 0 of its parent's collection, so only the
			// frontmost page is resized to the panel's height.
			if (this.pnlFieldControl.Controls.Count > 0)
			{
				this.pnlFieldControl.Controls[0].Height = this.pnlFieldControl.Height;
			}
		}
		/// <summary>
		/// The tree stays disabled from an operation's start until its end, so operation groups
		/// can't be changed while it runs.
		/// </summary>
		private void PermissionControl_SBStart(object sender, EventArgs e)
		{
			this.tvOperationGroup.Enabled = false;
		}
		private void PermissionControl_SBEnd(object sender, EventArgs e)
		{
			this.tvOperationGroup.Enabled = true;
		}
	}
}
