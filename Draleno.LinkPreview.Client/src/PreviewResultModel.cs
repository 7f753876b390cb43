namespace Draleno.LinkPreview.Client
{
    /// <summary>
    /// The link-preview service's answer: Preview on success, Error otherwise.
    /// </summary>
    public class PreviewResultModel
    {
        public bool IsSuccess { get; set; }

        public ResultErrorModel Error { get; set; }

        public PreviewModel Preview { get; set; }
    }
}
