/*
 * Declares an asynchronous fetch of a response body as a string for a URI.
 */
using System;
using System.Threading.Tasks;

namespace Draleno.LinkPreview.HttpClient
{
    public interface IHttpService : IDisposable
    {
        Task<string> GetStringAsync(Uri uri);
    }
}
