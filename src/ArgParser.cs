/*
 * Turns the raw argument array into an optional file path, an optional search term and a validity
 * flag, which callers read from the properties after calling ParseArgs. One argument is taken as
 * the path. Two or more mean a 'search=' term at index 0 and a path at index 1, and any further
 * entries are ignored. Null or empty input counts as valid, with both values null. Validation only
 * checks that the term has non-blank text and that Path.GetFullPath accepts the path, not that the
 * file exists.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using NLog;

namespace Aldario.PdfViewer.WpfApp
{
    /// <summary>
    /// Each ParseArgs call overwrites all three properties, so one instance can be reused for
    /// several argument sets.
    /// </summary>
    internal class ArgParser
    {
        // ------------------------ CONSTANTS -------------------------------------
        #region 'CONSTANTS'

        // --- PRIVATE CONSTANT FIELDS --------

        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Captures everything after the literal, case-sensitive prefix 'search='. At least one
        /// character is required, so 'search=' alone does not match. Example: 'search=tax form'
        /// yields 'tax form'.
        /// </summary>
        private static readonly Regex _REGEX_ARG_SEARCH_TERM = new Regex(@"^search=(.+)$");


        #endregion 'CONSTANTS'


        // ------------------------- METHODS ---------------------------------------
        #region 'METHODS'

        /// <summary>
        /// Parses the command line arguments.
        /// </summary>
        /// <param name="args">The args.</param>
        public void ParseArgs(string[] args)
        {
            _logger.Trace("ENTER {0}()", nameof(ParseArgs));

            _logger.Debug("Parsing args ...");

            ArgsValid = false;
            string argFilePath = null;
            string argSearchTerm = null;

            if (args != null)
            {
                _logger.Debug("args length: {0}", args.Length);

                if (args.Length > 0)
                {
                    // With two or more arguments the search term is read from index 0 and the
                    // path from index 1; the args hold no program path.
                    if (args.Length > 1)
                    {
                        // Example: {"search=tax", "C:\a.pdf"} gives the term 'tax' and the path,
                        // which is valid. {"tax", "C:\a.pdf"} gives a null term, so ArgsValid is
                        // false although the path is fine; the && skips the path check.
                        argSearchTerm = parseSearchTerm(args[0]);
                        argFilePath = parseFilePath(args[1]);
                        ArgsValid = isValidSearchTerm(argSearchTerm) && isValidFilePath(argFilePath);
                    }
                    else
                    {
                        // One argument: it is the file path.
                        argFilePath = parseFilePath(args[0]);
                        // A single argument is never matched against the search pattern.
                        ArgsValid = isValidFilePath(argFilePath);
                    }
                }
                else
                {
                    // An empty array is a normal start without a document, so it is valid and
                    // ArgFilePath stays null.
                    ArgsValid = true;
                }
            }
            else
            {
                _logger.Debug("'args' is null");
                ArgsValid = true;
            }

            ArgFilePath = argFilePath;
            ArgSearchTerm = argSearchTerm;

            _logger.Debug("Args parsed.");
            _logger.Debug("ArgFilePath = {0}", ArgFilePath);
            _logger.Debug("ArgSearchTerm = {0}", ArgSearchTerm);
            _logger.Debug("ArgsValid = {0}", ArgsValid);

            _logger.Trace("EXIT {0}()", nameof(ParseArgs));
        }

        /// <summary>
        /// Any exception from Path.GetFullPath, such as one for an empty string or illegal
        /// characters, is logged and turned into false; the file does not have to exist.
        /// </summary>
        private static bool isValidFilePath(string filePath)
        {
            if (filePath == null)
            {
                throw new ArgumentNullException(nameof(filePath));
            }

            _logger.Trace("ENTER {0}()", nameof(isValidFilePath));

            try
            {
                Path.GetFullPath(filePath);
                return true;
            }
            catch (Exception e)
            {
                _logger.Error(e);
                return false;
            }
            finally
            {
                _logger.Trace("EXIT {0}()", nameof(isValidFilePath));
            }
        }

        #endregion 'METHODS'

        // ------------------------- PROPERTIES ------------------------------------
        #region 'PROPERTIES'

        // --- PUBLIC PROPERTIES --------

        /// <summary>
        /// Gets the ArgFilePath.
        /// </summary>
        /// <value>The ArgFilePath.</value>
        public string ArgFilePath { get; private set; }

        /// <summary>
        /// Gets the ArgsValid.
        /// </summary>
        /// <value>The ArgsValid.</value>
        public bool ArgsValid { get; private set; }

        public string ArgSearchTerm { get; private set; }


        // --- PRIVATE METHODS --------

        private static string parseSearchTerm(string arg)
        {
            // Returns the text captured after 'search=', or null when the argument lacks that
            // prefix; isValidSearchTerm then rejects the null.
            var m = _REGEX_ARG_SEARCH_TERM.Match(arg);
            if (m.Success)
            {
                return m.Groups[1].Value;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// The path is passed through unchanged, with no quoting or expansion.
        /// </summary>
        private static string parseFilePath(string arg)
        {
            return arg;
        }

        #endregion 'PROPERTIES'

        /// <summary>
        /// Whitespace-only terms such as 'search=  ' are rejected, because the captured '  ' is
        /// blank.
        /// </summary>
        private static bool isValidSearchTerm(string searchTerm)
        {
            return !String.IsNullOrWhiteSpace(searchTerm);
        }
    }
}
