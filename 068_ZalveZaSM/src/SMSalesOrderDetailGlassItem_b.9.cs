/*
 * Static helpers that each cast an untyped object argument to a WinForms or ZalveZa control type
 * and set one property, add columns or a click handler, or finish layout and initialisation.
 * Callers pass controls as object, and each helper fixes the cast in one place. The second class
 * derives a BillStatus from the status columns of an order header row. It checks those flags in a
 * fixed order of precedence. Its constructor runs a static runtime initialiser before passing the
 * new instance to hkf.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace ZalveZa.SM
{
	public partial class SMSalesOrderDetailGlassItem_b : ZalveZa.UIBase.UIPageBase {

          /// <summary>
          /// Each helper casts its first argument directly, so a control of the wrong type throws
          /// InvalidCastException. A (string) cast of a non-string value throws the same way, while
          /// null passes through as a null string.
          /// </summary>
          internal static void SetCaption(object e, object o) { ((ZalveZa.UIControl.TSTextBox)e).Caption = (string)o; }
          internal static Color GetBlackColor() { return Color.Black; }
          internal static void SetForeColor(object e, Color o) { ((Control)e).ForeColor = o; }
          internal static void SetFormatString(object e, object o) { ((ZalveZa.UIControl.TSTextBox)e).FormatString = (string)o; }
          internal static void SetIncludeNCodeForbidden(object e, bool o) { ((ZalveZa.Controls.TSEditor)e).IncludeNCodeForbidden = o; }
          internal static void SetNCodeClassID(object e, int o) { ((ZalveZa.Controls.TSEditor)e).NCodeClassID = o; }
          internal static void SetPromptBizObjID(object e, int o) { ((ZalveZa.Controls.TSEditor)e).PromptBizObjID = o; }
          internal static void SetResetInputPromptDataNextTime(object e, bool o) { ((ZalveZa.Controls.TSEditor)e).ResetInputPromptDataNextTime = o; }
          internal static void SetSelectionStart(object e, int o) { ((ZalveZa.UIControl.TSTextBox)e).SelectionStart = o; }
          internal static void SetShowImageBox(object e, bool o) { ((ZalveZa.UIControl.TSTextBox)e).ShowImageBox = o; }
          internal static void SetValueMember(object e, ZalveZa.UIControl.enTSTextBoxMemberType o) { ((ZalveZa.UIControl.TSTextBox)e).ValueMember = o; }
          internal static void SetWordWrap(object e, bool o) { ((ZalveZa.UIControl.TSTextBox)e).WordWrap = o; }
          internal static void SetDeleteButtonVisible(object e, bool o) { ((ZalveZa.UIControl.TSPicture)e).DeleteButtonVisible = o; }
          internal static void SetDoubleClickViewPicture(object e, bool o) { ((ZalveZa.UIControl.TSPictureZoomer)e).DoubleClickViewPicture = o; }
          internal static void SetImageName(object e, object o) { ((ZalveZa.UIControl.TSPictureZoomer)e).ImageName = (string)o; }
          internal static void SetLeftButton4Select(object e, bool o) { ((ZalveZa.UIControl.TSPictureZoomer)e).LeftButton4Select = o; }
          internal static void SetLoadButtonVisible(object e, bool o) { ((ZalveZa.UIControl.TSPicture)e).LoadButtonVisible = o; }
          internal static void SetLoadFilePromptSize(object e, int o) { ((ZalveZa.UIControl.TSPictureZoomer)e).LoadFilePromptSize = o; }
          internal static void SetSaveButtonVisible(object e, bool o) { ((ZalveZa.UIControl.TSPicture)e).SaveButtonVisible = o; }
          internal static void SetSaveFileDefaultName(object e, object o) { ((ZalveZa.UIControl.TSPicture)e).SaveFileDefaultName = (string)o; }
          /// <summary>
          /// The cast is to the base PictureBox, so this works for any picture control derived from
          /// it, including the ZalveZa picture types used above.
          /// </summary>
          internal static void SetPictureTabIndex(object e, int o) { ((PictureBox)e).TabIndex = o; }
          internal static void SetPictureTabStop(object e, bool o) { ((PictureBox)e).TabStop = o; }
          internal static void SetZoomPercent(object e, int o) { ((ZalveZa.UIControl.TSPictureZoomer)e).ZoomPercent = o; }
          internal static void SetAllowUserToDeleteRows(object e, bool o) { ((DataGridView)e).AllowUserToDeleteRows = o; }
          internal static void SetAllowUserToOrderColumns(object e, bool o) { ((DataGridView)e).AllowUserToOrderColumns = o; }
          internal static void SetGridIncludeNCodeForbidden(object e, bool o) { ((ZalveZa.Controls.TSDataGridViewExt)e).IncludeNCodeForbidden = o; }
          internal static void SetGridReadOnly(object e, bool o) { ((DataGridView)e).ReadOnly = o; }
          /// <summary>
          /// The template comes back as object so that SetRowHeight can resize it without the
          /// caller naming DataGridViewRow. Rows the grid creates later copy the template's height.
          /// </summary>
          internal static object GetRowTemplate(object e) { return ((DataGridView)e).RowTemplate; }
          internal static void SetRowHeight(object e, int o) { ((DataGridViewRow)e).Height = o; }
          internal static void SetAllowUserToAddRows(object e, bool o) { ((DataGridView)e).AllowUserToAddRows = o; }
          internal static void SetColumnHeadersHeightSizeMode(object e, DataGridViewColumnHeadersHeightSizeMode o) { ((DataGridView)e).ColumnHeadersHeightSizeMode = o; }
          /// <summary>
          /// The argument must really be a DataGridViewColumn[]. An array of any other element type
          /// fails the cast, and no column is added.
          /// </summary>
          internal static void AddColumnRange(object e, object o) { ((DataGridViewColumnCollection)e).AddRange((DataGridViewColumn[])o); }
          internal static void SetEditMode(object e, DataGridViewEditMode o) { ((DataGridView)e).EditMode = o; }
          internal static void SetRowHeadersVisible(object e, bool o) { ((DataGridView)e).RowHeadersVisible = o; }
          internal static void SetHeaderText(object e, object o) { ((DataGridViewColumn)e).HeaderText = (string)o; }
          internal static void SetColumnName(object e, object o) { ((DataGridViewColumn)e).Name = (string)o; }
          /// <summary>
          /// Taking DataGridViewBand lets one helper mark either a whole row or a whole column
          /// read-only.
          /// </summary>
          internal static void SetBandReadOnly(object e, bool o) { ((DataGridViewBand)e).ReadOnly = o; }
          internal static void SetColumnWidth(object e, int o) { ((DataGridViewColumn)e).Width = o; }
          /// <summary>
          /// The colour is fully opaque. Each component must be 0 to 255, or Color.FromArgb throws
          /// ArgumentException; for example, (255, 0, 0) gives opaque red.
          /// </summary>
          internal static Color ColorFromRgb(int e, int o, int s) { return Color.FromArgb(e, o, s); }
          internal static void SetCaptionForeColor(object e, Color o) { ((ZalveZa.UIControl.TSTextBox)e).CaptionForeColor = o; }
          internal static void SetTextBoxReadOnly(object e, bool o) { ((ZalveZa.UIControl.TSTextBox)e).ReadOnly = o; }
          internal static void SetAutoScroll(object e, bool o) { ((ScrollableControl)e).AutoScroll = o; }
          internal static void SetPanelBorderStyle(object e, BorderStyle o) { ((Panel)e).BorderStyle = o; }
          internal static void SetUseVisualStyleBackColor(object e, bool o) { ((ButtonBase)e).UseVisualStyleBackColor = o; }
          /// <summary>
          /// The handler is added to the event, not swapped in. Calling this twice with the same
          /// handler makes it run twice per click.
          /// </summary>
          internal static void AddClickHandler(object e, object o) { ((Control)e).Click += (EventHandler)o; }
          /// <summary>
          /// The cast is to the ITSEditorNew interface, so any control that implements it
          /// qualifies, whatever its base class.
          /// </summary>
          internal static void SetCaculateCanEdit(object e, bool o) { ((ZalveZa.UIBase_Perm.Controls.ITSEditorNew)e).CaculateCanEdit = o; }
          internal static void SetCodeColumnName(object e, object o) { ((ZalveZa.UIControl.TSTextBox)e).CodeColumnName = (string)o; }
          internal static void SetTVNCodeClassID(object e, int o) { ((ZalveZa.UIBase_Perm.Controls.ITSEditorNew)e).fTVNCodeClassID = o; }
          internal static void SetIDColumnName(object e, object o) { ((ZalveZa.UIControl.TSTextBox)e).IDColumnName = (string)o; }
          internal static void SetPopupManageButtonVisible(object e, bool o) { ((ZalveZa.UIControl.TSTextBox)e).PopupManageButtonVisible = o; }
          internal static void SetPromptButtonType(object e, ZalveZa.UIControl.enPromptButtonType o) { ((ZalveZa.UIControl.TSTextBox)e).PromptButtonType = o; }
          internal static void SetTextColumnName(object e, object o) { ((ZalveZa.UIControl.TSTextBox)e).TextColumnName = (string)o; }
          internal static void SetTSEditorStyle(object e, ZalveZa.Enums.EditorStyle o) { ((ZalveZa.UIBase_Perm.Controls.ITSEditorNew)e).TSEditorStyle = o; }
          /// <summary>
          /// AutoScaleDimensions and AutoScaleMode live on ContainerControl, so the page or any
          /// nested container can be passed.
          /// </summary>
          internal static void SetAutoScaleDimensions(object e, SizeF o) { ((ContainerControl)e).AutoScaleDimensions = o; }
          internal static void SetAutoScaleMode(object e, AutoScaleMode o) { ((ContainerControl)e).AutoScaleMode = o; }
          internal static void SetControlName(object e, object o) { ((Control)e).Name = (string)o; }
          internal static void SetPageTitle(object e, object o) { ((ZalveZa.UIBase.UIPageBase)e).PageTitle = (string)o; }
          internal static void SetControlSize(object e, Size o) { ((Control)e).Size = o; }
          /// <summary>
          /// With true, ResumeLayout also carries out any layout requests that were held back while
          /// layout was suspended.
          /// </summary>
          internal static void ResumeControlLayout(object e, bool o) { ((Control)e).ResumeLayout(o); }
          internal static void PerformControlLayout(object e) { ((Control)e).PerformLayout(); }
          /// <summary>
          /// This completes a batch initialisation begun with BeginInit on an ISupportInitialize
          /// component, such as a grid.
          /// </summary>
          internal static void EndComponentInit(object e) { ((System.ComponentModel.ISupportInitialize)e).EndInit(); }
          internal static void ResumePageLayout(object e, bool o) { ((Control)e).ResumeLayout(o); }
          internal static void PerformPageLayout(object e) { ((Control)e).PerformLayout(); }
      }

      public partial class TSBillStatus {

          /// <summary>
          /// Maps the header row to a single status, taking the first check that matches.
          /// </summary>
          public static BillStatus GetBillStatus(System.Data.DataRow drHeader)
          {
              BillStatus enumStatus;
              // A DBNull column counts as 0 or false. A column that is absent from the row's table
              // makes the indexer throw, and a value that is not numeric or boolean makes Convert
              // throw.
              int billVersionDone = drHeader["BillVersionDone"] != System.DBNull.Value ? Convert.ToInt32(drHeader["BillVersionDone"]) : 0;
              int approveStatus = drHeader["ApproveStatus"] != System.DBNull.Value ? Convert.ToInt32(drHeader["ApproveStatus"]) : 0;
              bool isAllowProduce = drHeader["IsAllowProduce"] != System.DBNull.Value && Convert.ToBoolean(drHeader["IsAllowProduce"]);
              bool isPlanned = drHeader["IsPlanned"] != System.DBNull.Value && Convert.ToBoolean(drHeader["IsPlanned"]);
              int inStockStatus = drHeader["InStockStatus"] != System.DBNull.Value ? Convert.ToInt32(drHeader["InStockStatus"]) : 0;
              int outStockStatus = drHeader["OutStockStatus"] != System.DBNull.Value ? Convert.ToInt32(drHeader["OutStockStatus"]) : 0;
              bool isCompleted = drHeader["IsCompleted"] != System.DBNull.Value && Convert.ToBoolean(drHeader["IsCompleted"]);

              // Precedence runs from IsCompleted through the stock statuses, then planning,
              // production, approval and submission. For example, IsCompleted false, both stock
              // statuses 0, IsPlanned false, IsAllowProduce true and ApproveStatus 2 yields
              // AllowProcedure, not Approve, because the production check comes earlier.
              if (isCompleted)
                  enumStatus = BillStatus.Completed;
              else if (inStockStatus > 0)
                  enumStatus = BillStatus.OutStock;
              else if (outStockStatus > 0)
                  enumStatus = BillStatus.InStock;
              else if (isPlanned)
                  enumStatus = BillStatus.Planned;
              else if (isAllowProduce)
                  enumStatus = BillStatus.AllowProcedure;
              else if (approveStatus == 2)
                  enumStatus = BillStatus.Approve;
              else if (billVersionDone == 1)
                  enumStatus = BillStatus.Submit;
              else
                  enumStatus = BillStatus.CommonBill;

              return enumStatus;
          }

          public TSBillStatus() {
              // The static initialiser runs on every construction, and before hkf receives the
              // instance, so the order of these two calls is kept.
              InitializeRuntime();
              hkf(this);
          }

          /// <summary>
          /// Being static, this can also be called without an instance; the constructor calls it
          /// first.
          /// </summary>
          internal static void InitializeRuntime() { aj.cv.azil(); }
      }
}
