/*
 * Reads a PDF with PdfPig, turns each page into its words joined by single spaces and the outline
 * into a tree of bookmarks, and puts both on the main view model. It then looks for each given
 * term in the page texts and puts the terms and hits on the search view model. OpenDocument goes
 * through OpenAndSearchDocument with no terms, so every open also replaces the previous search. An
 * exception while reading the file leaves empty pages and bookmarks instead of propagating. Both
 * view models are written through their setters, so bound views see each change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Aldario.PdfViewer.UI.Desktop.Models.Documents;
using Aldario.PdfViewer.UI.Desktop.ViewModels.Interfaces;
using NLog;
using UglyToad.PdfPig;
using UglyToad.PdfPig.Outline;

namespace Aldario.PdfViewer.Logic.API
{
    /// <summary>
    /// Opens PDF documents into the main view model and searches them.
    /// </summary>
    public class PdfViewerApi
    {
        // ------------------------ CONSTANTS -------------------------------------
        #region 'CONSTANTS'

        // --- PRIVATE CONSTANT FIELDS --------
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        #endregion 'CONSTANTS'

        // ------------------------- METHODS ---------------------------------------
        #region 'METHODS'

        /// <summary>
        /// Opens the document; a file that is missing or no PDF is logged and leaves no document
        /// open.
        /// </summary>
        public void OpenDocument(IMainViewModel mainViewModel, string filePath)
        {
            _logger.Trace("ENTER {0}()", nameof(OpenDocument));

            // Searching for no terms clears the hits of a document opened before.
            OpenAndSearchDocument(mainViewModel, mainViewModel.SearchViewModel, filePath, new string[0]);

            _logger.Trace("EXIT {0}()", nameof(OpenDocument));
        }

        /// <summary>
        /// Opens the document, then finds each non-empty term, case-insensitively, on each page.
        /// </summary>
        public void OpenAndSearchDocument(IMainViewModel mainViewModel, ISearchViewModel searchViewModel, string filePath, string[] searchTerms)
        {
            _logger.Trace("ENTER {0}()", nameof(OpenAndSearchDocument));

            // Runs before the search so the loop below reads the new document's Pages; when
            // opening fails, Pages is empty and no hits result.
            openDocument(mainViewModel, filePath);

            // Blank terms are dropped here and also left out of SearchTerms; e.g. "WORLD  total"
            // split on ' ' gives "WORLD", "" and "total", of which two remain.
            var terms = searchTerms.Where(term => !String.IsNullOrWhiteSpace(term)).ToList();
            var hits = new List<SearchHitModel>();

            // Hits come out grouped by term, then in page order; a page counts once per term
            // however often the term occurs on it, and a term given twice gives its hits twice.
            foreach (var term in terms)
            {
                foreach (var page in mainViewModel.Pages)
                {
                    // Because page text joins words with one space, a term holding a space can
                    // match across two adjacent words.
                    if (page.Text.IndexOf(term, StringComparison.CurrentCultureIgnoreCase) >= 0)
                    {
                        hits.Add(new SearchHitModel(page.Number, term));
                    }
                }
            }

            _logger.Debug("{0} hits for {1} search terms.", hits.Count, terms.Count);

            searchViewModel.SearchTerms = terms;
            searchViewModel.Hits = hits;

            _logger.Trace("EXIT {0}()", nameof(OpenAndSearchDocument));
        }

        private static void openDocument(IMainViewModel mainViewModel, string filePath)
        {
            _logger.Info("The document '{0}' is being opened.", filePath);

            IReadOnlyList<PageModel> pages;
            // Starts empty so a document without an outline does not keep the bookmarks of the
            // document opened before.
            IReadOnlyList<BookmarkModel> bookmarks = new BookmarkModel[0];

            try
            {
                // The page models are built with ToList inside the using block, while the document
                // is still open.
                using (var document = PdfDocument.Open(filePath))
                {
                    // Pages are shown as their text; drawing them is a renderer's work.
                    pages = document.GetPages()
                        .Select(page => new PageModel(page.Number, String.Join(" ", page.GetWords().Select(word => word.Text))))
                        .ToList();

                    Bookmarks outline;
                    // False when the document has no outline; bookmarks then stay empty.
                    if (document.TryGetBookmarks(out outline))
                    {
                        bookmarks = toBookmarkModels(outline.Roots);
                    }
                }

                _logger.Info("The document has been opened: {0} pages.", pages.Count);
            }
            catch (Exception e)
            {
                // Covers a missing file and a file that is no PDF; both lists are reset so a
                // failure after the pages were read still leaves no half-open document.
                _logger.Error(e);
                pages = new PageModel[0];
                bookmarks = new BookmarkModel[0];
            }

            // Assigned after the try/catch so every call, failing or not, replaces the previous
            // document.
            mainViewModel.Pages = pages;
            mainViewModel.Bookmarks = bookmarks;
        }

        /// <summary>
        /// Converts depth-first; only DocumentBookmarkNode carries a page number, every other node
        /// kind gets null, and a leaf gets an empty Children list.
        /// </summary>
        private static IReadOnlyList<BookmarkModel> toBookmarkModels(IEnumerable<BookmarkNode> nodes)
        {
            return nodes
                .Select(node => new BookmarkModel(node.Title, (node as DocumentBookmarkNode)?.PageNumber, toBookmarkModels(node.Children)))
                .ToList();
        }

        #endregion 'METHODS'
    }
}
