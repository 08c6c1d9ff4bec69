namespace Aldario.PdfViewer.UI.Desktop.Models.Documents
{
    /// <summary>
    /// One page of the open document: its number (from 1) and its text.
    /// </summary>
    public class PageModel
    {
        public PageModel(int number, string text)
        {
            Number = number;
            Text = text;
        }

        public int Number { get; }

        public string Text { get; }
    }
}
