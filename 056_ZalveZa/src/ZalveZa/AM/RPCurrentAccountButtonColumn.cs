/*
 * Grid column whose constructor installs an RPCurrentAccountButtonCell as its cell template, so
 * cells the grid creates for it copy that cell; CellTemplate only forwards to the base.
 */
using System.Windows.Forms;
using ZalveZa.UIControl;

namespace ZalveZa.AM
{
  /// <summary>
  /// 现金账户按键 列
  /// </summary>
  public class RPCurrentAccountButtonColumn : TSDataGridViewTextBoxColumn
  {
    #region 构造方法...
    public RPCurrentAccountButtonColumn()
    {
      this.CellTemplate = new RPCurrentAccountButtonCell();
    }
    #endregion

    #region 属性声明...

    public override DataGridViewCell CellTemplate
    {
      get
      {
        return  base.CellTemplate;
      }
      set
      {
        base.CellTemplate = value;
      }
    }
    #endregion
  }
}
