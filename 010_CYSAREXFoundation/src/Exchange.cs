/*
 * Keeps two message classes marked Obsolete with the error flag set, so any code that references
 * them fails to compile.
 */
using System;

namespace CYSAREX.Foundation
{
    [Obsolete("这个枚举类型已经不再使用，请参考RegisterAndLog里面的接口和定义", true)]
    public class CheckRegisterValidMessage
    {
        public RegisterState State { get; set; }
    }

    [Obsolete("这个枚举类型已经不再使用，请参考RegisterAndLog里面的接口和定义", true)]
    public class UnregisterMessage
    {
        
    }
}
