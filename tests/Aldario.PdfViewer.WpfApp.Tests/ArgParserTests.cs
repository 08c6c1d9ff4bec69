/*
 * Checks how ArgParser reads the command line: no arguments are valid and give no path, a lone
 * argument is the document path, and a "search=" argument before the path gives the search term. A
 * blank term or a path holding an illegal character makes the arguments invalid.
 */
using System.IO;
using Xunit;

namespace Aldario.PdfViewer.WpfApp.Tests
{
    public class ArgParserTests
    {
        [Fact]
        public void NoArgsStartWithNoDocument()
        {
            var parser = new ArgParser();
            parser.ParseArgs(new string[0]);

            Assert.True(parser.ArgsValid);
            Assert.Null(parser.ArgFilePath);
        }

        [Fact]
        public void PathAloneIsTheDocument()
        {
            var parser = new ArgParser();
            parser.ParseArgs(new[] { "doc.pdf" });

            Assert.True(parser.ArgsValid);
            Assert.Equal("doc.pdf", parser.ArgFilePath);
            Assert.Null(parser.ArgSearchTerm);
        }

        [Fact]
        public void SearchTermComesFirstThenThePath()
        {
            var parser = new ArgParser();
            // The term keeps its inner space, "a b"; splitting it into single terms is left to the
            // caller.
            parser.ParseArgs(new[] { "search=a b", "doc.pdf" });

            Assert.True(parser.ArgsValid);
            Assert.Equal("doc.pdf", parser.ArgFilePath);
            Assert.Equal("a b", parser.ArgSearchTerm);
        }

        [Fact]
        public void BlankSearchTermOrIllegalPathMakesTheArgsInvalid()
        {
            var parser = new ArgParser();

            parser.ParseArgs(new[] { "search=  ", "doc.pdf" });
            Assert.False(parser.ArgsValid);

            // The first invalid path character is built into the name, so the path itself cannot
            // be valid.
            parser.ParseArgs(new[] { "doc" + Path.GetInvalidPathChars()[0] + ".pdf" });
            Assert.False(parser.ArgsValid);
        }
    }
}
