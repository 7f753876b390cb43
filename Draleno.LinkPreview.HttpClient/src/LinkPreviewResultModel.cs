/*
 * Holds the caller-facing result: a success flag, the error copied from the DTO, and a preview
 * that is set only on success.
 */
namespace Draleno.LinkPreview.HttpClient
{
    using Client;

    public class LinkPreviewResultModel
    {
        public LinkPreview Preview { get; set; }

        public bool IsSuccess { get; set; }

        public ResultErrorModel Error { get; set; }
    }
}
