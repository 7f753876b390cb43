using Newtonsoft.Json;

namespace Draleno.LinkPreview.Client.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// Reads JSON into T; property names match whatever their case.
        /// </summary>
        public static T Deserialize<T>(this string json)
        {
            return JsonConvert.DeserializeObject<T>(json);
        }
    }
}
