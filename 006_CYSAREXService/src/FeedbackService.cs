/*
 * Sends a file report and a feedback mail through the native FeedBack wrapper, tagged with the PID
 * from TSUserCommon, and retries each call up to RETRY_TIMES. After the attempts end, each method
 * raises its completion event with a success flag and returns the last result code.
 */
namespace CYSAREX.Service
{
    public class FeedbackService : IFeedbackService
    {
        private const int RETRY_TIMES = 3;

        public event ReportFileCompletedEventHandler ReportFileCompletedEvent;
        public event FeedbackCompletedEventHandler FeedbackCompletedEvent;

        public int ReportFile(string name, string path)
        {
            int result = -1;
            int pid = TSCommon.Common.TSUserCommon.Instance().GetPID();
            // Any non-negative result stops the retries, but only exactly 0 counts as success
            // below. For example, a result of 2 ends the loop after one attempt, yet the event
            // still reports false.
            for (int i = 0; i < RETRY_TIMES; i++)
            {
                result = DllWrapper.FeedBack.FeedBack.ReportFile(pid, name, path);
                if (result >= 0)
                {
                    break;
                }
            }

            bool success = (result == 0 ? true : false);
            ReportFileCompletedEvent?.Invoke(success);


            return result;
        }

        public int Feedback(int productID, string email, string reportData)
        {
            int result = -1;
            int pid = TSCommon.Common.TSUserCommon.Instance().GetPID();

            for (int i = 0; i < RETRY_TIMES; i++)
            {
                bool ret = DllWrapper.FeedBack.FeedBack.SendMail(pid, email, reportData, null);
                // SendMail returns a bool, which is mapped to 0 or -1 so both methods hand back
                // the same kind of code.
                result = ret ? 0 : -1;
                if (ret)
                {
                    break;
                }
            }

            bool success = (result == 0 ? true : false);
            FeedbackCompletedEvent?.Invoke(success);

            return result;
        }
    }
}
