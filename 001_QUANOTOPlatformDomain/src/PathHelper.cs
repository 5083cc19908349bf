/*
 * Removes characters that the platform rejects from paths and file names. SanitizePath turns
 * alternate separators into the main one and then walks from the last segment up to the root. It
 * strips invalid path characters from the root and invalid file-name characters from each segment,
 * then joins the pieces with a ValueStringBuilder. SanitizeFileName either removes or replaces the
 * invalid characters in a single name. Every entry point returns null or empty input unchanged.
 */
using QUANOTO.Platform.Extension;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace QUANOTO.Platform.Domain
{
    internal static class PathHelper
    {
        /// <summary>
        /// Both sets are built once for fast lookups; the stricter file-name set is used on each
        /// segment and the path set only on the root.
        /// </summary>
        private static readonly HashSet<char> InvalidPathChars = new HashSet<char>(Path.GetInvalidPathChars());
        private static readonly HashSet<char> InvalidFileNameChars = new HashSet<char>(Path.GetInvalidFileNameChars());


        /// <summary>
        /// Sanitizes a path, removing invalid characters such as symbols in directory or file names.
        /// </summary>
        internal static string SanitizePath(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return path;
            }

            // Alternate separators become the main one, so the split and the separator checks
            // below only need to look for one character.
            path = Normalize(path);

            // A path without a separator is treated as a single file name.
            if (path.Count(Path.DirectorySeparatorChar) == 0)
            {
                return RemoveBadChars(path, InvalidFileNameChars);
            }

            string directory = Path.GetDirectoryName(path);
            string name = GetFileName(path);
            List<string> names = new List<string>(path.Count(Path.DirectorySeparatorChar));
            string directoryName;            
            // Each pass records the current last segment and moves to its parent, until the parent
            // has no segment left; on Windows "C:\a\b.txt" records "b.txt", then "a", and stops at
            // "C:\", whose file name is empty.
            do
            {
                //first name might be dir or file name, we don't know here
                names.Add(name);

                //move next dir
                directoryName = directory ?? path;
                directory = Path.GetDirectoryName(directoryName);
                name = GetFileName(directoryName);
            }
            while (!string.IsNullOrEmpty(name));

            // When the loop stops, directoryName holds what is left, such as "C:\" in that trace;
            // it is filtered with the looser path set, so the root's separator survives.
            string drive = RemoveBadChars(directoryName, InvalidPathChars);

            // Segments were collected leaf first, so they are reversed into root-to-leaf order.
            names.Reverse();

            ValueStringBuilder stb = new ValueStringBuilder(path.Length + 20);
            stb.Append(drive);

            for(int i = 0; i < names.Count; i++)
            {
                string name2 = RemoveBadChars(names[i], InvalidFileNameChars);
                // A segment left empty after filtering is dropped, so no doubled separator
                // appears.
                if (!string.IsNullOrEmpty(name2))
                {
                    // A root such as "C:\" already ends with a separator, so no extra one is added
                    // before the first segment.
                    if (!stb.EndsWith(Path.DirectorySeparatorChar))
                    {
                        stb.Append(Path.DirectorySeparatorChar);
                    }

                    stb.Append(name2);
                }
            }
            return stb.ToString();
        }

        internal static string SanitizeFileName(string filename)
        {
            return string.IsNullOrEmpty(filename) ? filename : RemoveBadChars(filename, InvalidFileNameChars);
        }

        internal static string SanitizeFileName(string filename, char replacement)
        {
            return string.IsNullOrEmpty(filename) ? filename : ReplaceBadChars(filename, replacement, InvalidFileNameChars);
        }

        /// <summary>
        /// Removes bad characters from the supplied string.
        /// </summary>
        /// <param name="str">String to validate.</param>
        /// <param name="bad">Enumeration of characters considered invalid.</param>
        private static string RemoveBadChars(string str, HashSet<char> bad)
        {
            // Filtering never makes the string longer, so a stack buffer the size of the input is
            // enough; i counts the characters that are kept.
            Span<char> badCharRemoved = stackalloc char[str.Length];
            int i = 0;
            
            for (int s = 0; s < str.Length; s++)
            {
                if (!bad.Contains(str[s]))
                {
                    badCharRemoved[i++] = str[s];
                }
            }

            return badCharRemoved.Slice(0, i).ToString();
        }

        /// <summary>
        /// Replaces bad characters from the supplied string.
        /// </summary>
        /// <param name="str">String to validate.</param>
        /// <param name="bad">Enumeration of characters to replace.</typeparam>
        /// <param name="repl">replacement element.</typeparam>
        private static string ReplaceBadChars(string str, char repl, HashSet<char> bad)
        {
            Span<char> Idx = stackalloc char[str.Length];
            int i = 0;            
            for (int s = 0; s < str.Length; s++) 
            { 
                if (!bad.Contains(str[s]))
                {
                    Idx[i++] = str[s];
                }
                else
                {
                    // Each invalid character is swapped rather than dropped, so the output has the
                    // same length as the input.
                    Idx[i++] = repl;
                }
            }

            return Idx.Slice(0, i).ToString();
        }

        private static string Normalize(string path)
        {
            Span<char> chars = stackalloc char[path.Length];
            for(int i = 0; i < path.Length; i++)
            {
                chars[i] = path[i] == Path.AltDirectorySeparatorChar ? Path.DirectorySeparatorChar : path[i];
            }
            return chars.ToString();
        }

        private static string GetFileName(string path)
        {
            if (path == null)
                return null;

            ReadOnlySpan<char> pathSpan = path.AsSpan();
            // The slice starts after the last separator but never inside the root, so "C:\" gives
            // an empty name, which is what ends the loop in SanitizePath.
            int root = Path.GetPathRoot(pathSpan).Length;
            int i = Path.DirectorySeparatorChar == Path.AltDirectorySeparatorChar ? path.LastIndexOf(Path.DirectorySeparatorChar) :
                    path.LastIndexOfAny(new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar });


            ReadOnlySpan<char> fileNameSpan = pathSpan.Slice(i < root ? root : i + 1);

            // When there is no separator, the input string itself is returned rather than a copy.
            if (path.Length == fileNameSpan.Length)
                return path;

            return fileNameSpan.ToString();
        }

    }
}
