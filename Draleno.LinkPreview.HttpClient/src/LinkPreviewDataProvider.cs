/*
 * Turns a link into a preview DTO by building the request URI, fetching the response body as a
 * string, and deserializing that body into a PreviewResultModel.
 */
namespace Draleno.LinkPreview.HttpClient
{
    using System.Threading.Tasks;
    using Client;
    using Client.Extensions;

    public class LinkPreviewDataProvider : ILinkPreviewDataProvider
    {
        private readonly IHttpService _httpHelper;
        private readonly IUriProvider _uriProvider;

        public LinkPreviewDataProvider(IHttpService httpHelper, IUriProvider uriProvider)
        {
            _httpHelper = httpHelper;
            _uriProvider = uriProvider;
        }

        public async Task<PreviewResultModel> GetLinkPreviewDto(string link)
        {
            var fullUri = _uriProvider.GetLinkPreviewUri(link);

            var encodedResult = await _httpHelper.GetStringAsync(fullUri);

            // With no try/catch here, exceptions from the fetch or the deserialization reach the
            // awaiting caller.
            return encodedResult.Deserialize<PreviewResultModel>();
        }
    }
}
