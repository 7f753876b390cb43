/*
 * Carries the caller-facing preview, where each image or favicon URI is resolved from its id only
 * when that id is present.
 */
namespace Draleno.LinkPreview.HttpClient
{
    using System;

    public class LinkPreview
    {
        public string Title { get; set; }
        public string Description { get; set; }

        public Guid? ImageId { get; set; }
        public Uri ImageUri { get; set; }

        public Guid? FaviconId { get; set; }
        public Uri FaviconUri { get; set; }
    }
}
