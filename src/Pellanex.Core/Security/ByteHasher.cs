/*
 * Produces random salts and SHA-256 hashes, both as Base64. HashWithSalt appends the encoded salt
 * string to the given bytes, hashes the result, and zeroes every buffer involved.
 */
using System.Security.Cryptography;
using System.Text;
using System;

namespace Pellanex.Core.Security
{
    public class ByteHasher
    {
        private readonly Encoding encoding;

        public ByteHasher()
        {
            this.encoding = System.Text.Encoding.UTF8;
        }

        public ByteHasher(Encoding encoding)
        {
            this.encoding = encoding;
        }

        /// <summary>
        /// size counts random bytes before Base64 encoding; e.g. 32 bytes give a 44-character
        /// string.
        /// </summary>
        public string CreateSalt(int size)
        {
            //Generate a cryptographic random number.
            using var rng = new RNGCryptoServiceProvider();
            var buff = new byte[size];

            rng.GetBytes(buff);

            // Return a Base64 string representation of the random number.
            return Convert.ToBase64String(buff);
        }

        /// <summary>
        /// SHA-256 yields 32 bytes, so the result is 44 Base64 characters whatever the input
        /// length.
        /// </summary>
        public string Hash(byte[] bytes)
        {
            using (var sha256 = new SHA256Managed())
            {
                // Perform the hash ad return as base64 string
                return Convert.ToBase64String(sha256.ComputeHash(bytes));
            }
        }

        /// <summary>
        /// The salt is encoded as text with this instance's encoding, not Base64-decoded, so the
        /// same salt string must be passed to reproduce a hash. The caller's securebytes array is
        /// zeroed on return.
        /// </summary>
        public string HashWithSalt(byte[] securebytes, string salt)
        {
            var saltbytes = encoding.GetBytes(salt);

            var securelength = securebytes.Length;
            var saltlength = saltbytes.Length;
            // Secure bytes come first, then salt bytes; e.g. 5 secure bytes and the salt "abcd"
            // under UTF-8 give a 9-byte buffer with the salt at positions 5 to 8.
            var tobehash = new byte[securelength + saltlength];
            try
            {
                for (var i = 0; i < securelength; i++)
                {
                    tobehash[i] = securebytes[i];
                }

                for (var i = 0; i < saltbytes.Length; i++)
                {
                    tobehash[securelength + i] = saltbytes[i];
                }
                return Hash(tobehash);
            }
            finally
            {
                if (securebytes != null)
                {
                for (int i = 0; i < securebytes.Length; i++)
                {
                    securebytes[i] = 0;
                    }
                }
                if (saltbytes != null)
                {
                for (int i = 0; i < saltbytes.Length; i++)
                {
                    saltbytes[i] = 0;
                    }
                }
                if (tobehash != null)
                {
                    for (int i = 0; i < tobehash.Length; i++)
                    {
                        tobehash[i] = 0;
                    }
                }
            }
        }
    }
}
