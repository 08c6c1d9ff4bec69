using System.Collections.Generic;

namespace Aldario.PdfViewer.UI.Desktop.Models.Documents
{
    /// <summary>
    /// A bookmark of the open document with the bookmarks below it. PageNumber is null when the
    /// bookmark points to no page of this document (a web address or another file).
    /// </summary>
    public class BookmarkModel
    {
        public BookmarkModel(string title, int? pageNumber, IReadOnlyList<BookmarkModel> children)
        {
            Title = title;
            PageNumber = pageNumber;
            Children = children;
        }

        public string Title { get; }

        public int? PageNumber { get; }

        public IReadOnlyList<BookmarkModel> Children { get; }
    }
}
