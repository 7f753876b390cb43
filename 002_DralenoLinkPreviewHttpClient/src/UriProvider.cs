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
            // ServiceUri gets a slash appended, so one that already ends in a slash produces a
            // double slash.
            return new Uri($"{_configuration.ServiceUri}/api/preview?url={link}");
        }

        public Uri GetImageUri(Guid imageId)
        {
            return new Uri($"{_configuration.ServiceUri}/api/image/{imageId}");
        }
    }
}
