using System;
using System.Text.RegularExpressions;

namespace GSPMigratorCore.NamingConventions
{
    /// <summary>
    /// Turns paths of the SharePoint tree into SharePoint URLs and names. A node's FullPath there
    /// is the site URL, "\", the library's title, then "\" and each folder or file name.
    /// </summary>
    public static class GSPReplacer
    {
        /// <summary>
        /// SharePoint's longest URL.
        /// </summary>
        private const int MaxUrlLength = 260;

        /// <summary>
        /// Characters SharePoint refuses in a file or folder name.
        /// </summary>
        private static readonly char[] InvalidChars = { '~', '"', '#', '%', '&', '*', ':', '<', '>', '?', '\\', '{', '|', '}' };

        /// <summary>
        /// The library and folders of a tree path, relative to the site: "Shared Documents/Docs".
        /// </summary>
        /// <param name="fullPath">FullPath of a node of the SharePoint tree</param>
        /// <param name="siteUrl">The site URL, the text of the tree's root</param>
        public static string ExtractFolderTaxonomy(string fullPath, string siteUrl)
        {
            return fullPath.Substring(siteUrl.Length).Replace(@"\", "/").TrimStart('/');
        }

        /// <summary>
        /// The taxonomy of a file node's path without the file's own name.
        /// </summary>
        /// <param name="fullPath">FullPath of a file node of the SharePoint tree</param>
        /// <param name="siteUrl">The site URL, the text of the tree's root</param>
        public static string ExtractFolderTaxonomyWOFileName(string fullPath, string siteUrl)
        {
            string taxonomy = ExtractFolderTaxonomy(fullPath, siteUrl);
            int last = taxonomy.LastIndexOf('/');
            return last < 0 ? string.Empty : taxonomy.Substring(0, last);
        }

        /// <summary>
        /// The document library's title: the first segment of the taxonomy.
        /// </summary>
        /// <param name="fullPath">FullPath of a node of the SharePoint tree</param>
        /// <param name="siteUrl">The site URL, the text of the tree's root</param>
        public static string ExtractDocumentLibraryName(string fullPath, string siteUrl)
        {
            return ExtractFolderTaxonomy(fullPath, siteUrl).Split('/')[0];
        }

        /// <summary>
        /// Replaces the characters SharePoint refuses in each "/"-separated segment, cuts each
        /// segment to maxLength and the whole so that urlLength plus its length stays within
        /// SharePoint's longest URL.
        /// </summary>
        /// <param name="name">A name or a "/"-separated path</param>
        /// <param name="urlLength">Length of the URL the name is appended to</param>
        /// <param name="maxLength">Longest segment</param>
        /// <param name="replacement">Stands for each refused character</param>
        public static string GetSharePointFriendlyName(string name, int urlLength, int maxLength, string replacement)
        {
            string[] segments = name.Split('/');
            for (int i = 0; i < segments.Length; i++)
            {
                string segment = segments[i];
                foreach (char c in InvalidChars)
                {
                    segment = segment.Replace(c.ToString(), replacement);
                }
                if (segment.Length > maxLength)
                {
                    segment = segment.Substring(0, maxLength);
                }
                segments[i] = segment;
            }
            string friendly = string.Join("/", segments);
            int room = Math.Max(0, MaxUrlLength - urlLength);
            return friendly.Length > room ? friendly.Substring(0, room) : friendly;
        }

        /// <summary>
        /// Turns each run of "/" into one, but for the "//" after the scheme's ":".
        /// </summary>
        /// <param name="path"></param>
        public static string ReplaceDoubleSlashes(string path)
        {
            return Regex.Replace(path, "(?<!:)/{2,}", "/");
        }
    }
}
