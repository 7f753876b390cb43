using System;

namespace Draleno.LinkPreview.HttpClient
{
    public class UriProvider : IUriProvider
    {
        private readonly ILinkPreviewConfiguration _configuration;

        public UriProvider(ILinkPreviewConfiguration configuration) {
            _configuration = configuration;
        }

        /// <summary>
        /// ServiceUri without its trailing slash, so each path appended to it gets one slash.
        /// </summary>
        private string ServiceRoot => _configuration.ServiceUri.ToString().TrimEnd('/');

        public Uri GetLinkPreviewUri(string link)
        {
            // The link is escaped, so its own query stays whole.
            return new Uri($"{ServiceRoot}/api/preview?url={Uri.EscapeDataString(link)}");
        }

        public Uri GetImageUri(Guid imageId)
        {
            return new Uri($"{ServiceRoot}/api/image/{imageId}");
        }
    }
}
