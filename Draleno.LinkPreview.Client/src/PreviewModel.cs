namespace Draleno.LinkPreview.Client
{
    using System;

    /// <summary>
    /// A page's preview as the service reads it; images are kept by the service under their ids.
    /// </summary>
    public class PreviewModel
    {
        public string Title { get; set; }
        public string Description { get; set; }
        public string OgDescription { get; set; }

        public Guid? ImageId { get; set; }
        public Guid? FaviconId { get; set; }
    }
}
