/*
 * Hashes strings by encoding them, with UTF-8 unless another encoding is given, and passing them
 * to a ByteHasher built with the same encoding, which also encodes the salt.
 */
using System.Text;

namespace Pellanex.Core.Security
{
    public class StringHasher
    {
        private readonly ByteHasher hasher;

        private readonly Encoding encoding;

        public StringHasher()
        {
            this.encoding = System.Text.Encoding.UTF8;
            this.hasher = new ByteHasher(this.encoding);
        }

        public StringHasher(Encoding encoding)
        {
            this.encoding = encoding;
            this.hasher = new ByteHasher(this.encoding);
        }

        public string CreateSalt(int size)
        {
            return hasher.CreateSalt(size);
        }

        public string Hash(string tohash)
        {          
            return this.hasher.Hash(this.encoding.GetBytes(tohash));
        }

        public string HashWithSalt(string tohash, string salt)
        {
            // GetBytes makes a fresh array, so ByteHasher zeroing it leaves the tohash string
            // untouched.
            return this.hasher.HashWithSalt(this.encoding.GetBytes(tohash), salt);
        }
    }
}
