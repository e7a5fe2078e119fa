/*
 * Supplies a key read once, at construction, from the whole text of a file; a null, empty or
 * missing file name throws ArgumentException.
 */
using System.Threading.Tasks;
using System.IO;
using System;

namespace Pellanex.Core.Security
{
    public class FileStrategy : IKeyStrategy
    {
        private string _key;
        private string _filename;

        public FileStrategy(string filename)
        {
            _filename = filename;

            ReadKeyFromFile();
        }

        public string GetKey()
        {
            return _key;
        }

        public Task<string> GetKeyAsync()
        {
            return Task.FromResult<string>(this._key);
        }

        void ReadKeyFromFile()
        {
            if (string.IsNullOrEmpty(_filename))
            {
                throw new ArgumentException("Invalid filename");
            }

            if (!File.Exists(_filename))
            {
                throw new ArgumentException("Unknown file");
            }

            // The text is not trimmed, so a trailing newline in the file becomes part of the key
            // and counts toward its byte length.
            _key = File.ReadAllText(this._filename);
        }
    }
}
