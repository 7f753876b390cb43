/*
 * Gets a preview DTO from the data provider and maps it into the caller-facing model. On success
 * it keeps the longer of the two description fields and resolves image and favicon ids into URIs
 * through the URI provider. On failure only the flag and the error are carried over.
 */
using System.Threading.Tasks;
using Draleno.LinkPreview.Client;
using JetBrains.Annotations;

namespace Draleno.LinkPreview.HttpClient
{
    public class LinkPreviewService : ILinkPreviewService
    {
        private readonly ILinkPreviewDataProvider _dataProvider;
        private readonly IUriProvider _uriProvider;

        public LinkPreviewService(ILinkPreviewDataProvider dataProvider, IUriProvider uriProvider)
        {
            _dataProvider = dataProvider;
            _uriProvider = uriProvider;
        }

        public async Task<LinkPreviewResultModel> GetLinkPreview(string link)
        {
            var result = await _dataProvider.GetLinkPreviewDto(link);

            return Map(result);
        }

        [NotNull]
        private LinkPreviewResultModel Map(PreviewResultModel dto)
        {
            var model = new LinkPreviewResultModel { IsSuccess = dto.IsSuccess, Error = dto.Error };

            // Preview stays null on failure, so callers must check IsSuccess first.
            if (model.IsSuccess)
            {
                // Missing image or favicon ids give null URIs without calling the URI provider.
                model.Preview = new LinkPreview
                {
                    Title = dto.Preview.Title,
                    Description = GetLongest(dto.Preview.OgDescription, dto.Preview.Description),
                    ImageId = dto.Preview.ImageId,
                    ImageUri = dto.Preview.ImageId == null ? null : _uriProvider.GetImageUri(dto.Preview.ImageId.Value),
                    FaviconId = dto.Preview.FaviconId,
                    FaviconUri = dto.Preview.FaviconId == null ? null : _uriProvider.GetImageUri(dto.Preview.FaviconId.Value),
                };
            }

            return model;
        }

        /// <summary>
        /// Null counts as length zero, and ties go to second: "ab" vs "cd" returns "cd", while
        /// "abc" vs null returns "abc".
        /// </summary>
        private static string GetLongest(string first, string second)
        {
            return GetNullableLength(first) > GetNullableLength(second) ? first : second;
        }

        private static int GetNullableLength(string str) => str?.Length ?? 0;
    }
}
