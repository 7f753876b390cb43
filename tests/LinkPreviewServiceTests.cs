/*
 * Runs LinkPreviewService end to end against a LoopbackServer that plays the preview service. The
 * tests check the request it sends, how a success or failure answer is mapped into
 * LinkPreviewResultModel, and that an error status comes out as an exception. The helper builds a
 * fresh UriProvider and HttpService for each call, wired as in the example program.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Draleno.LinkPreview.Example;
using Draleno.LinkPreview.HttpClient;
using Xunit;
using HttpService = Draleno.LinkPreview.HttpClient.HttpService;

namespace Draleno.LinkPreview.Tests
{
    public class LinkPreviewServiceTests
    {
        /// <summary>
        /// Joins the classes as the example does, against a server standing in for the service.
        /// </summary>
        private static async Task<LinkPreviewResultModel> GetLinkPreview(LoopbackServer server, string link)
        {
            var uriProvider = new UriProvider(new LinkPreviewConfiguration(server.Uri));
            using (var httpService = new HttpService())
            {
                var service = new LinkPreviewService(new LinkPreviewDataProvider(httpService, uriProvider), uriProvider);
                // The result is awaited inside the using block so that the HttpService is not
                // disposed while the call is still running.
                return await service.GetLinkPreview(link);
            }
        }

        /// <summary>
        /// The expected description is the longer of the two texts. With equal lengths, as with
        /// "tied" and "TIED" (four letters each), the plain description wins.
        /// </summary>
        [Theory]
        [InlineData("the longer og one", "short", "the longer og one")]
        [InlineData("tied", "TIED", "TIED")]
        public async Task SuccessAnswerIsMapped(string ogDescription, string description, string expected)
        {
            var imageId = Guid.NewGuid();
            string asked = null;
            using (var server = new LoopbackServer(request =>
            {
                // Records the path and the decoded url parameter, so the test can check that the
                // whole link reached the service as one value.
                asked = $"{request.Url.AbsolutePath} {request.QueryString["url"]}";
                return (200, $"{{\"isSuccess\":true,\"preview\":{{\"title\":\"A page\",\"description\":\"{description}\"," +
                    $"\"ogDescription\":\"{ogDescription}\",\"imageId\":\"{imageId}\",\"faviconId\":null}}}}");
            }))
            {
                var result = await GetLinkPreview(server, "http://127.0.0.1:8000/page?a=1&b=2");

                // Had the link's & not been escaped, b=2 would be read as a separate parameter and
                // the url value would stop at a=1.
                Assert.Equal("/api/preview http://127.0.0.1:8000/page?a=1&b=2", asked);
                Assert.True(result.IsSuccess);
                Assert.Equal("A page", result.Preview.Title);
                Assert.Equal(expected, result.Preview.Description);
                // The image address is expected to be the service's /api/image/ route with the id
                // appended, and a null faviconId should give no favicon address.
                Assert.Equal($"{server.Uri}api/image/{imageId}", result.Preview.ImageUri.ToString());
                Assert.Null(result.Preview.FaviconUri);
            }
        }

        [Fact]
        public async Task FailureAnswerCarriesItsError()
        {
            using (var server = new LoopbackServer(_ => (200, "{\"isSuccess\":false,\"error\":{\"message\":\"can't be reached\"}}")))
            {
                var result = await GetLinkPreview(server, "http://127.0.0.1:9/");

                Assert.False(result.IsSuccess);
                Assert.Equal("can't be reached", result.Error.Message);
                Assert.Null(result.Preview);
            }
        }

        [Fact]
        public async Task ServiceErrorStatusThrows()
        {
            using (var server = new LoopbackServer(_ => (500, "")))
            {
                // A 500 from the service is expected to throw HttpRequestException rather than
                // come back as an unsuccessful result.
                await Assert.ThrowsAsync<HttpRequestException>(() => GetLinkPreview(server, "http://127.0.0.1:8000/"));
            }
        }
    }
}
