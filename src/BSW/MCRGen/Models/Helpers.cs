/*
 * Splits a string at any of the given characters while keeping each delimiter as its own trimmed
 * token.
 */
using System.Collections.Generic;

namespace Generators
{
    public static class Helpers
    {
        public static IEnumerable<string> SplitAndKeep(this string s, char[] delims)
        {
            var start = 0;
            int stop;

            while ((stop = s.IndexOfAny(delims, start)) != -1)
            {
                stop++;
                // Interlocked.Exchange acts as a swap: start moves past the delimiter and stop
                // gets the old start, so "a(b" yields "a", "(", "b", and adjacent delimiters yield
                // empty tokens.
                stop = System.Threading.Interlocked.Exchange(ref start, stop);
                yield return s.Substring(stop, start - stop - 1).Trim();
                yield return s.Substring(start - 1, 1).Trim();
            }

            if (start < s.Length)
            {
                yield return s.Substring(start).Trim();
            }
        }
    }
}
