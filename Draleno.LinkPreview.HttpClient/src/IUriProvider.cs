/*
 * Builds request URIs, one for a link's preview and one per image id.
 */
namespace Draleno.LinkPreview.HttpClient
{
    using System;

    public interface IUriProvider
    {
        Uri GetLinkPreviewUri(string link);

        Uri GetImageUri(Guid imageId);
    }
}
