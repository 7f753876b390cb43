/*
 * Asynchronously returns the mapped, caller-facing preview result for a given link.
 */
using System.Threading.Tasks;

namespace Draleno.LinkPreview.HttpClient
{
    public interface ILinkPreviewService
    {
        Task<LinkPreviewResultModel> GetLinkPreview(string link);
    }
}
