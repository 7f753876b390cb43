/*
 * Command-line example that wires the link-preview client together. The service address from the
 * first argument goes through LinkPreviewConfiguration into one UriProvider, which the data
 * provider and LinkPreviewService share. A single HttpService serves every link and is disposed
 * after the last one.
 */
using System;
using System.Threading.Tasks;
using Draleno.LinkPreview.HttpClient;

namespace Draleno.LinkPreview.Example
{
    /// <summary>
    /// The service's address, as the library's caller hands it in.
    /// </summary>
    public class LinkPreviewConfiguration : ILinkPreviewConfiguration
    {
        public LinkPreviewConfiguration(Uri serviceUri)
        {
            ServiceUri = serviceUri;
        }

        public Uri ServiceUri { get; }
    }

    public static class Program
    {
        /// <summary>
        /// Usage: SERVICE_URI LINK...; prints one line per link.
        /// </summary>
        public static async Task Main(string[] args)
        {
            // args[0] must be an absolute URI. A missing argument or a relative address throws
            // before any request is made.
            var uriProvider = new UriProvider(new LinkPreviewConfiguration(new Uri(args[0])));
            using (var httpService = new HttpService())
            {
                var service = new LinkPreviewService(new LinkPreviewDataProvider(httpService, uriProvider), uriProvider);
                for (var i = 1; i < args.Length; i++)
                {
                    var result = await service.GetLinkPreview(args[i]);
                    // Error is read with ?. so that a failed answer carrying no error prints an
                    // empty message instead of throwing.
                    Console.WriteLine(result.IsSuccess
                        ? $"{args[i]}: {result.Preview.Title} | {result.Preview.Description} | {result.Preview.ImageUri} | {result.Preview.FaviconUri}"
                        : $"{args[i]}: error: {result.Error?.Message}");
                }
            }
        }
    }
}
