namespace Draleno.LinkPreview.Client.Helpers
{
    /// <summary>
    /// A new client on each call, since each service disposes the one it holds.
    /// </summary>
    public static class HttpClientHelper
    {
        public static System.Net.Http.HttpClient GetHttpClient()
        {
            return new System.Net.Http.HttpClient();
        }
    }
}
