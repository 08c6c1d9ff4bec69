// Stand-in for the maker's library Aldario.Common (no registry serves it): only the members
// that this program calls, written from its callers.
using System;
using System.Collections.Generic;

namespace Aldario.Common.BaseTypeExtensions
{
    public static class ExceptionExtensions
    {
        /// <summary>
        /// The messages of the exception and of all its inner exceptions, joined by the separator.
        /// </summary>
        public static string GetFullMessage(this Exception exception, string separator)
        {
            var messages = new List<string>();
            for (var current = exception; current != null; current = current.InnerException)
            {
                messages.Add(current.Message);
            }

            return String.Join(separator, messages);
        }
    }
}
