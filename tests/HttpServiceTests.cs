/*
 * Checks the client's HttpService against a LoopbackServer whose handler picks status and body by
 * path. The tests pin down what each method returns on success, on an error status and where
 * nothing listens. Each test disposes both server and service when done.
 */
using System;
using System.Text;
using System.Threading.Tasks;
using Xunit;
using HttpService = Draleno.LinkPreview.Client.Services.HttpService;

namespace Draleno.LinkPreview.Tests
{
    public class HttpServiceTests
    {
        [Fact]
        public async Task GetStringAsyncGivesThePageOrOnAnErrorStatusTheSiteRoot()
        {
            using (var server = new LoopbackServer(request =>
                request.Url.AbsolutePath == "/" ? (200, "root")
                : request.Url.AbsolutePath == "/page" ? (200, "page")
                : (404, "missing")))
            using (var httpService = new HttpService())
            {
                Assert.Equal("page", await httpService.GetStringAsync(new Uri(server.Uri, "/page")));
                // On an error status the text is expected to be the site root's, the only answer
                // the handler gives for the path /.
                Assert.Equal("root", await httpService.GetStringAsync(new Uri(server.Uri, "/missing?q=1")));
            }
        }

        [Fact]
        public async Task GetImageAsyncGivesServedBytesElseNull()
        {
            using (var server = new LoopbackServer(request => request.Url.AbsolutePath == "/img" ? (200, "IMG") : (404, "")))
            using (var httpService = new HttpService())
            {
                var image = Encoding.UTF8.GetBytes("IMG");
                Assert.Equal(image, await httpService.GetImageAsync(new Uri(server.Uri, "/img")));
                // server.Uri already ends in a slash, so this builds the same address as the Uri
                // overload above.
                Assert.Equal(image, await httpService.GetImageAsync($"{server.Uri}img"));
                // A relative string has no host to ask, and it is expected to give null rather
                // than throw.
                Assert.Null(await httpService.GetImageAsync("/img"));
                Assert.Null(await httpService.GetImageAsync(new Uri(server.Uri, "/none")));
            }
        }

        [Fact]
        public async Task IsUriAvailableOnAnyAnswerButNotWhereNothingListens()
        {
            using (var server = new LoopbackServer(_ => (404, "")))
            using (var httpService = new HttpService())
            {
                // A 404 still counts as available, since any answer from the host does.
                Assert.True(await httpService.IsUriAvailable(new Uri(server.Uri, "/none")));
                // FreePort's probe has already released its port, so nothing listens there and the
                // check must come back false.
                Assert.False(await httpService.IsUriAvailable(new Uri($"http://127.0.0.1:{LoopbackServer.FreePort()}/")));
            }
        }
    }
}
