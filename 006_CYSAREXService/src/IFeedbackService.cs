// Written from their callers in 006 (the use sites decide each type, kind and member, and only the
// members called are declared); the project's files that held them are missing.
using System;
using System.Collections.Generic;

namespace CYSAREX.Service
{
    /// <summary>Log-file upload and feedback mail to the vendor's support (written from FeedbackService).</summary>
    public interface IFeedbackService
    {
        event ReportFileCompletedEventHandler ReportFileCompletedEvent;
        event FeedbackCompletedEventHandler FeedbackCompletedEvent;
        int ReportFile(string name, string path);
        int Feedback(int productID, string email, string reportData);
    }
    public delegate void ReportFileCompletedEventHandler(bool success);
    public delegate void FeedbackCompletedEventHandler(bool success);
}
