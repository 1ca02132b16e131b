using System.CodeDom.Compiler;

namespace ZENROVIO.WebService
{
    [GeneratedCode("System.Web.Services", "4.0.30319.18408")]
    public delegate void Service_GetWindowPicFileByWindowHeaderIDCompletedEventHandler(object sender, Service_GetWindowPicFileByWindowHeaderIDCompletedEventArgs e);
}
