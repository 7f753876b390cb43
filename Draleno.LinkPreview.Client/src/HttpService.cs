/*
 * Fetches web resources over one HttpClient taken from a helper at construction and disposed with
 * the service. Image and availability checks turn failures into null or false, while string
 * fetches rethrow with the original stack trace.
 */
using System;
using System.Net.Http;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using Draleno.LinkPreview.Client.Helpers;

namespace Draleno.LinkPreview.Client.Services
{
    public class HttpService : IHttpService, IDisposable
    {
        private readonly HttpClient _client;

        public HttpService()
        {
            _client = HttpClientHelper.GetHttpClient();
        }

        public async Task<byte[]> GetImageAsync(string uri)
        {
            // A relative or malformed string gives null without any request.
            return Uri.TryCreate(uri, UriKind.Absolute, out var result)
                ? await GetImageAsync(result)
                : null;
        }

        public async Task<byte[]> GetImageAsync(Uri uri)
        {
            try
            {
                // GetByteArrayAsync throws on a non-success status, so that status also yields
                // null.
                return await _client.GetByteArrayAsync(uri);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public async Task<string> GetStringAsync(Uri uri)
        {
            try
            {
                var raw = await _client.GetAsync(uri);
                // Only a 2xx status returns the requested page's body directly.
                if (raw.IsSuccessStatusCode)
                    return await raw.Content.ReadAsStringAsync();

                // The retry asks the site's root: scheme, host and port are kept, path and query
                // dropped, and its body is returned whatever its status.
                var retryUrl = new Uri($"{uri.Scheme}://{uri.Authority}");
                var result = await _client.GetAsync(retryUrl);
                return await result.Content.ReadAsStringAsync();
            }
            catch (Exception ex)
            {
                // The original stack trace is kept, and the following return is never reached.
                ExceptionDispatchInfo.Capture(ex).Throw();
                return null;
            }
        }

        public async Task<bool> IsUriAvailable(Uri uri)
        {
            try
            {
                // Any response counts as available, even an error status; only an exception gives
                // false.
                await _client.GetAsync(uri);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void Dispose()
        {
            _client?.Dispose();
        }
    }
}
