using System;
using System.Collections.Generic;
using System.Windows.Input;

namespace CYSAREX.UI.Contracts
{
    /// <summary>
    /// 命令集合
    /// </summary>
    public class CommandDictionary : Dictionary<Uri, ICommand>
    {
    }
}
