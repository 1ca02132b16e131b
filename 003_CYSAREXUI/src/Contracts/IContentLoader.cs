using System;
using System.Threading;
using System.Threading.Tasks;

namespace CYSAREX.UI.Contracts
{
    /// <summary>
    /// Loads the content a uri names.
    /// </summary>
    public interface IContentLoader
    {
        Task<object> LoadContentAsync(Uri uri, CancellationToken cancellationToken);
    }
}
