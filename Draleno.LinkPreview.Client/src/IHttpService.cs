using System;
using System.Threading.Tasks;

namespace Draleno.LinkPreview.Client.Services
{
    /// <summary>
    /// Fetches page text and images, and tells whether an address answers at all.
    /// </summary>
    public interface IHttpService
    {
        Task<byte[]> GetImageAsync(string uri);

        Task<byte[]> GetImageAsync(Uri uri);

        Task<string> GetStringAsync(Uri uri);

        Task<bool> IsUriAvailable(Uri uri);
    }
}
