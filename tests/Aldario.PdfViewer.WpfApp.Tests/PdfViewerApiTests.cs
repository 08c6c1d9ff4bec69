/*
 * Builds a two-page PDF with PdfPig's writer in a temporary folder, then sends command-line
 * arguments through ArgParser and PdfViewerApi into the MainViewModel of a MainWindowViewModel.
 * xUnit makes a new instance per test, so each test has its own file and view model. The tests
 * check the page texts and numbers, bookmarks nested two levels, case-insensitive search that
 * skips empty terms, a second open replacing the document and its hits, and an empty result for a
 * missing file or a file that is no PDF.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Aldario.PdfViewer.Logic.API;
using Aldario.PdfViewer.UI.Desktop.ViewModels.Interfaces;
using Aldario.PdfViewer.WpfApp.UI.ViewModels;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Outline;
using UglyToad.PdfPig.Outline.Destinations;
using UglyToad.PdfPig.Writer;
using Xunit;

namespace Aldario.PdfViewer.WpfApp.Tests
{
    /// <summary>
    /// Opens documents as SingleInstanceApplication.ProcessCommandLineArgs does: the args through
    /// ArgParser, then PdfViewerApi into the main window's MainViewModel.
    /// </summary>
    public class PdfViewerApiTests : IDisposable
    {
        private readonly string _folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly string _pdfPath;
        /// <summary>
        /// Taken from the main window view model, as the application itself reaches its main view
        /// model.
        /// </summary>
        private readonly IMainViewModel _mainViewModel = new MainWindowViewModel().MainViewModel;

        public PdfViewerApiTests()
        {
            Directory.CreateDirectory(_folder);
            _pdfPath = Path.Combine(_folder, "doc.pdf");
            // Written once per test instance and removed with the folder in Dispose.
            File.WriteAllBytes(_pdfPath, buildPdf());
        }

        public void Dispose()
        {
            Directory.Delete(_folder, true);
        }

        /// <summary>
        /// Two pages; the bookmark "Chapter" (page 1) holds "Section" (page 2).
        /// </summary>
        private static byte[] buildPdf()
        {
            var builder = new PdfDocumentBuilder();
            var font = builder.AddStandard14Font(Standard14Font.Helvetica);
            // One line of text per page; read back, the words are joined by single spaces, giving
            // "Hello World" and "Invoice total".
            builder.AddPage(PageSize.A4).AddText("Hello World", 12, new PdfPoint(50, 700), font);
            builder.AddPage(PageSize.A4).AddText("Invoice total", 12, new PdfPoint(50, 700), font);

            // Section is built first because Chapter takes it as its only child.
            var section = new DocumentBookmarkNode("Section", 1, destination(2), new BookmarkNode[0]);
            builder.Bookmarks = new Bookmarks(new BookmarkNode[]
            {
                new DocumentBookmarkNode("Chapter", 0, destination(1), new BookmarkNode[] { section })
            });
            return builder.Build();
        }

        private static ExplicitDestination destination(int pageNumber)
        {
            // FitPage shows the whole page, so no coordinates are needed.
            return new ExplicitDestination(pageNumber, ExplicitDestinationType.FitPage, ExplicitDestinationCoordinates.Empty);
        }

        /// <summary>
        /// The arguments' way through ProcessCommandLineArgs.
        /// </summary>
        private void processCommandLineArgs(params string[] args)
        {
            var parser = new ArgParser();
            parser.ParseArgs(args);
            Assert.True(parser.ArgsValid);

            // Without a term the document is opened with no terms, which also clears the hits of
            // an earlier search.
            if (String.IsNullOrEmpty(parser.ArgSearchTerm))
            {
                new PdfViewerApi().OpenDocument(_mainViewModel, parser.ArgFilePath);
            }
            else
            {
                // "WORLD  total" holds two spaces, so Split gives an empty term between the words,
                // which OpenAndSearchDocument drops.
                new PdfViewerApi().OpenAndSearchDocument(_mainViewModel, _mainViewModel.SearchViewModel, parser.ArgFilePath, parser.ArgSearchTerm.Split(' '));
            }
        }

        [Fact]
        public void OpenDocumentGivesPagesAndBookmarksOfEveryLevel()
        {
            processCommandLineArgs(_pdfPath);

            Assert.Equal(new[] { "Hello World", "Invoice total" }, _mainViewModel.Pages.Select(page => page.Text));
            Assert.Equal(new[] { 1, 2 }, _mainViewModel.Pages.Select(page => page.Number));
            var chapter = Assert.Single(_mainViewModel.Bookmarks);
            Assert.Equal("Chapter", chapter.Title);
            Assert.Equal(1, chapter.PageNumber);
            var section = Assert.Single(chapter.Children);
            Assert.Equal("Section", section.Title);
            Assert.Equal(2, section.PageNumber);
        }

        [Fact]
        public void SearchFindsEachTermCaseInsensitivelyAndSkipsEmptyTerms()
        {
            processCommandLineArgs("search=WORLD  total", _pdfPath);

            var search = _mainViewModel.SearchViewModel;
            Assert.Equal(new[] { "WORLD", "total" }, search.SearchTerms);
            // Each term is found on one page only: "WORLD" on page 1, "total" on page 2.
            Assert.Equal(new[] { "WORLD 1", "total 2" }, search.Hits.Select(hit => hit.Term + " " + hit.PageNumber));
        }

        [Fact]
        public void SecondLaunchReplacesTheDocumentAndItsSearch()
        {
            processCommandLineArgs("search=hello", _pdfPath);
            var changed = new List<string>();
            // Subscribed after the first open, so only the second open's notifications are
            // recorded.
            _mainViewModel.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            processCommandLineArgs(_pdfPath);

            Assert.Contains("Pages", changed);
            Assert.Contains("Bookmarks", changed);
            Assert.Equal(2, _mainViewModel.Pages.Count);
            // Empty because the second open searches for no terms.
            Assert.Empty(_mainViewModel.SearchViewModel.Hits);
        }

        [Fact]
        public void MissingOrNoPdfFileLeavesNoDocumentOpen()
        {
            processCommandLineArgs(_pdfPath);

            // The first open filled Pages, so an empty result shows that the failed open replaced
            // the document.
            processCommandLineArgs(Path.Combine(_folder, "missing.pdf"));
            Assert.Empty(_mainViewModel.Pages);
            Assert.Empty(_mainViewModel.Bookmarks);

            var textPath = Path.Combine(_folder, "text.pdf");
            // A text file with a .pdf name; PdfDocument.Open throws on it and the error is caught.
            File.WriteAllText(textPath, "no PDF");
            processCommandLineArgs(textPath);
            Assert.Empty(_mainViewModel.Pages);
        }
    }
}
