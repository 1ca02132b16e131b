/*
 * Two hook interfaces each pass a ref flag that an implementer can set to request cancellation.
 */
using System.Windows;

namespace AppService.VVM.Interface
{
    public interface IWindowClosing
    {
        void OnClosing(ref bool isCancel);
    }

    public interface IBackToMain
    {
        void OnBackToMain(ref bool isCancel);
    }
}
