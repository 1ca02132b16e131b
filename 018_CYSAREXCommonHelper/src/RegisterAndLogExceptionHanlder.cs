/*
 * Tells whether an exception comes from failing to load something whose name contains
 * "registerandlog", compared without regard to case. File-load and file-not-found errors are
 * checked by their FileName, and type-load errors by their Message.
 */
using System;
using System.IO;

namespace CYSAREX.Common.Helper
{
    /// <summary>
    /// 对于静态构造函数和记录日志的激活异常进行处理
    /// </summary>
    public class RegisterAndLogExceptionHanlder
    {
        /// <summary>
        /// 判断是否能记录日志的激活异常
        /// </summary>
        /// <param name="ex">系统发生的异常</param>
        /// <returns>判断结果</returns>
        public static bool IsRegisterAndLogException(System.Exception ex)
        {
            FileLoadException loadExcep;
            FileNotFoundException notfoundExcep;
            TypeLoadException typeLoadExcep;
            // The else-if chain stops at the first matching exception type; if the type matches
            // but the name does not, control falls through to return false.
            if ((loadExcep = ex as FileLoadException) != null)
            {
                if (loadExcep.FileName.ToLower().Contains("registerandlog"))
                {
                    return true;
                }
            }
            else if ((notfoundExcep = ex as FileNotFoundException) != null)
            {
                if (notfoundExcep.FileName.ToLower().Contains("registerandlog"))
                {
                    return true;
                }
            }
            else if ((typeLoadExcep = ex as TypeLoadException) != null)
            {
                if (typeLoadExcep.Message.ToLower().Contains("registerandlog"))
                {
                    return true;
                }
            }

            // Any other exception type also ends here with false.
            return false;
        }
    }
}
