/*
 * Exposes a single read-only Uri setting, named for the preview service address.
 */
namespace Draleno.LinkPreview.HttpClient
{
    using System;

    public interface ILinkPreviewConfiguration
    {
        Uri ServiceUri { get; }
    }
}
