namespace Draleno.LinkPreview.Client
{
    /// <summary>
    /// The service's error text for a failed answer.
    /// </summary>
    public class ResultErrorModel
    {
        public string Message { get; set; }
    }
}
