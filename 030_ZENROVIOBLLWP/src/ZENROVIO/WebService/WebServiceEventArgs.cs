// The completed-event data of the WP web service proxy's asynchronous calls (WebInterFace_WP.asmx, a
// wsdl-generated proxy that no file holds), named by the delegates in src/ZENROVIO/WebService. No file reads
// their results, so each carries only what every asynchronous call completes with.
using System;
using System.ComponentModel;

namespace ZENROVIO.WebService
{
    public class DirectCallCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal DirectCallCompletedEventArgs(Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState) { }
    }

    public class GetOnePageCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetOnePageCompletedEventArgs(Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState) { }
    }

    public class GetUpdateFileUrlCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetUpdateFileUrlCompletedEventArgs(Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState) { }
    }

    public class GetUpdateInfoListCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal GetUpdateInfoListCompletedEventArgs(Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState) { }
    }

    public class Service_GetAllItemCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal Service_GetAllItemCompletedEventArgs(Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState) { }
    }

    public class Service_GetMaterialParmValueCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal Service_GetMaterialParmValueCompletedEventArgs(Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState) { }
    }

    public class Service_GetWindowPicFileByWindowHeaderIDCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal Service_GetWindowPicFileByWindowHeaderIDCompletedEventArgs(Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState) { }
    }

    public class Service_GetWindowPicVersionCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal Service_GetWindowPicVersionCompletedEventArgs(Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState) { }
    }

    public class Service_WPCreateUpdateFileCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal Service_WPCreateUpdateFileCompletedEventArgs(Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState) { }
    }

    public class Service_WPUniProgramGetRefUnitCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal Service_WPUniProgramGetRefUnitCompletedEventArgs(Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState) { }
    }

    public class UploadWindowPicturesCompletedEventArgs : AsyncCompletedEventArgs
    {
        internal UploadWindowPicturesCompletedEventArgs(Exception exception, bool cancelled, object userState)
            : base(exception, cancelled, userState) { }
    }

}
