namespace SyncfusionSchedulerDeleteBug.Blazor.Server {
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;

    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Provides static methods for working with file extensions and MIME-types.
    /// </summary>
    [DebuggerNonUserCode]
    public static partial class MimeTypes {

        /// <summary>
        /// Known extensions, lower case with their dot, and their MIME-types.
        /// </summary>
        private static readonly Dictionary<string, string> mimeTypes = new Dictionary<string, string> {
            { ".bmp", "image/bmp" },
            { ".css", "text/css" },
            { ".csv", "text/csv" },
            { ".doc", "application/msword" },
            { ".docx", "application/vnd.openxmlformats-officedocument.wordprocessingml.document" },
            { ".gif", "image/gif" },
            { ".htm", "text/html" },
            { ".html", "text/html" },
            { ".ico", "image/x-icon" },
            { ".jpeg", "image/jpeg" },
            { ".jpg", "image/jpeg" },
            { ".js", "text/javascript" },
            { ".json", "application/json" },
            { ".mp3", "audio/mpeg" },
            { ".mp4", "video/mp4" },
            { ".pdf", "application/pdf" },
            { ".png", "image/png" },
            { ".svg", "image/svg+xml" },
            { ".txt", "text/plain" },
            { ".xls", "application/vnd.ms-excel" },
            { ".xlsx", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet" },
            { ".xml", "application/xml" },
            { ".zip", "application/zip" },
        };

        /// <summary>
        /// There is no initializer, so this stays null until it is set, and GetMimeType then
        /// returns null for unknown extensions.
        /// </summary>
        public static string FallbackMimeType { get; [param: AllowNull] set; }

        /// <summary>
        /// Gets a collection of all the known file extensions for a given MIME-Type.
        /// </summary>
        /// <param name="mimeType">A MIME-type to return file extensions for.</param>
        public static IEnumerable<string> GetMimeTypeExtensions(string mimeType) => mimeTypes.Where(pair => pair.Value == mimeType).Select(pair => pair.Key);

        /// <summary>
        /// Returns a value indicating whether an extension for the provided fileName has a registered mime type.
        /// </summary>
        /// <param name="fileName">The file name (or just the extension) to retrieve the MIME-Type for.</param>
        /// <param name="mimeType">When this method returns, if the match succeeded, contains a MIME-Type, or NULL if not found.</param>
        public static bool TryGetMimeType(string fileName, [NotNullWhen(true)] out string mimeType) {

            // Names with no extension, such as "README", fail here before any lookup is made.
            if (!Path.HasExtension(fileName)) {
                mimeType = null;
                return false;
            }

            // The extension keeps its dot and is lower-cased, e.g. "Photo.JPG" gives ".jpg", so
            // the table keys must be lower-case and dotted.
            string ext = Path.GetExtension(fileName).ToLower();

            return mimeTypes.TryGetValue(ext, out mimeType);
        }

        /// <summary>
        /// Determines the MIME-Type for a given filename.
        /// </summary>
        /// <param name="fileName">The file name (or just the extension) to retrieve the MIME-Type for.</param>
        /// <returns>The frendly-name of the MIME-Type, or "application/octet-stream" if no MIME-type is known for the extension.</returns>
        public static string GetMimeType(string fileName) {
            // Falls back to FallbackMimeType, not a fixed string, whenever the lookup fails.
            if (TryGetMimeType(fileName, out var match)) return match;

            return FallbackMimeType;
        }
    }
}
