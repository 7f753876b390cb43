/*
 * Fetches the unmapped preview result model for a link, before LinkPreviewService maps it.
 */
namespace Draleno.LinkPreview.HttpClient
{
    using System.Threading.Tasks;
    using Client;

    public interface ILinkPreviewDataProvider
    {
        Task<PreviewResultModel> GetLinkPreviewDto(string link);
    }
}
