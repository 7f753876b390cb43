// Stand-in for the link-preview web service, which can't be had here. It answers the two
// addresses that UriProvider builds, doing the work with Draleno.LinkPreview.Client's
// HttpService and keeping the images it downloads in memory.
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Text.RegularExpressions;
using Draleno.LinkPreview.Client;
using Draleno.LinkPreview.Client.Services;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

var app = WebApplication.CreateBuilder(args).Build();
var httpService = new HttpService();
var images = new ConcurrentDictionary<Guid, byte[]>();

app.MapGet("/api/preview", async (string url) =>
{
    if (!Uri.TryCreate(url, UriKind.Absolute, out var link) || !await httpService.IsUriAvailable(link))
        return new PreviewResultModel { Error = new ResultErrorModel { Message = $"{url} can't be reached." } };

    var page = await httpService.GetStringAsync(link);
    return new PreviewResultModel
    {
        IsSuccess = true,
        Preview = new PreviewModel
        {
            Title = Find(page, @"<title[^>]*>(.*?)</title>"),
            Description = Find(page, @"<meta\s+name=""description""\s+content=""([^""]*)"""),
            OgDescription = Find(page, @"<meta\s+property=""og:description""\s+content=""([^""]*)"""),
            ImageId = Keep(await httpService.GetImageAsync(Find(page, @"<meta\s+property=""og:image""\s+content=""([^""]*)"""))),
            FaviconId = Keep(await httpService.GetImageAsync(new Uri(link, "/favicon.ico"))),
        },
    };
});

app.MapGet("/api/image/{id:guid}", (Guid id) =>
    images.TryGetValue(id, out var bytes) ? Results.Bytes(bytes) : Results.NotFound());

app.Run();

static string Find(string page, string pattern)
{
    var match = Regex.Match(page, pattern, RegexOptions.IgnoreCase | RegexOptions.Singleline);
    return match.Success ? WebUtility.HtmlDecode(match.Groups[1].Value.Trim()) : null;
}

Guid? Keep(byte[] bytes)
{
    if (bytes == null)
        return null;
    var id = Guid.NewGuid();
    images[id] = bytes;
    return id;
}
