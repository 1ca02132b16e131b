  /*
   * Forwards multi-input reading for this permission result page to the base query page unchanged
   * and adds no handling of its own.
   */
  using System.Windows.Forms;
  using ZalveZa.Presentation;
  using ZalveZa.BaseType;
  using CYSAREX.DWPUB.Contants;
  using ZalveZa.Adapter;
  using ZalveZa.SBBase.CustomerDataPermission;

  namespace ZalveZa.SBBase.Adapter
  {
          public partial class ERP_BizMTButton_Result : ItemAttribQueryPage_PermResult
          {
              /// <summary>
              /// Only calls the base implementation, so multi-input reading behaves exactly as in
              /// ItemAttribQueryPage_PermResult.
              /// </summary>
              protected override void OnReadMultiInput(ReadMultiInputArgs args)
              {
                  base.OnReadMultiInput(args);
              }
          }
  }
