using System;
using Draleno.LinkPreview.Client;

namespace Draleno.LinkPreview.HttpClient
{
    public class UriProvider : IUriProvider
    {
        private readonly ILinkPreviewConfiguration _configuration;

        public UriProvider(ILinkPreviewConfiguration configuration) {
            _configuration = configuration;
        }

        public Uri GetLinkPreviewUri(string link)
        {
            // ServiceUri's trailing slash is trimmed, so the path gets one slash; the link is
            // escaped, so its own query stays whole.
            return new Uri($"{_configuration.ServiceUri.ToString().TrimEnd('/')}/api/preview?url={Uri.EscapeDataString(link)}");
        }

        public Uri GetImageUri(Guid imageId)
        {
            return new Uri($"{_configuration.ServiceUri.ToString().TrimEnd('/')}/api/image/{imageId}");
        }
    }
}
