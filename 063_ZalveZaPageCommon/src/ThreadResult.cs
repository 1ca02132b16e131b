/*
 * Carries one outcome: a key, a success flag, failure text and result data, starting as failed
 * with empty containers.
 */
using System.Data;
using ZENROVIO.Base.Util;

namespace ZalveZa.PageCommon
{
  public class ThreadResult
  {
    public string strKeyName;
    public string FailReason;
    public bool bolIsSuccess;
    public DataView dvOutResult;
    public DataSet dsReturn;
    public DataRow drINSPData;
    public ThreadResult()
    {
        // Reads as failure until some caller sets it true.
        this.bolIsSuccess = false;
        this.dvOutResult = new DataView();
        this.dsReturn = new DataSet();
        this.drINSPData = null;
    }
  }
}
