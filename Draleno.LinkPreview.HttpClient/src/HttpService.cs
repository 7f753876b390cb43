/*
 * Fetches response bodies as strings over HTTP through a client from HttpClientHelper, which
 * carries a Basic Authorization header set once at construction; failures propagate to callers
 * unchanged.
 */
using System;
using System.Net;
using System.Net.Http.Headers;
using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using Draleno.LinkPreview.Client.Helpers;

namespace Draleno.LinkPreview.HttpClient
{
    public class HttpService : IHttpService, IDisposable
    {
        private readonly System.Net.Http.HttpClient _client;

        public HttpService() {
            _client = HttpClientHelper.GetHttpClient();
            // Setting this on DefaultRequestHeaders makes every request through this client carry
            // it.
            _client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue(AuthenticationSchemes.Basic.ToString(), "YOUR_API_KEY");
        }
        public async Task<string> GetStringAsync(Uri uri)
        {
            try {
                return await _client.GetStringAsync(uri);
            }
            catch (Exception e) {
                // Rethrows the caught exception with its original stack trace, so the following
                // return is never reached.
                ExceptionDispatchInfo.Capture(e).Throw();
                return null;
            }
        }

        public void Dispose() {
            _client?.Dispose();
        }
    }
}
