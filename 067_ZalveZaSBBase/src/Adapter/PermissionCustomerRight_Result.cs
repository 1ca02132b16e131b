  using System.Windows.Forms;
  using ZalveZa.Adapter;
  using ZalveZa.BaseType;
  using ZalveZa.IUI;
  using ZalveZa.Helper;

  namespace ZalveZa.SBBase.Adapter
  {
          /// <summary>
          /// Uses the base result grid behaviour without any changes.
          /// </summary>
          public partial class PermissionCustomerRight_Result : AdapterResultGrid
          {
          }
  }
