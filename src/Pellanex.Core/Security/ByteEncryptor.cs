/*
 * Encrypts text with AES and returns Base64 of the IV followed by the ciphertext, the layout
 * ByteDecryptor reads back. Plaintext and key string are encoded with one shared encoding, and
 * both byte arrays are zeroed once encryption finishes or fails.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System;
using System.Threading.Tasks;

namespace Pellanex.Core.Security
{
    public class ByteEncryptor
    {
        private readonly IKeyStrategy keyLoader;

        private readonly Encoding encoding;

        public ByteEncryptor(IKeyStrategy keyloader, Encoding encoding)
        {
            this.keyLoader = keyloader;
            this.encoding = encoding;
        }

        public string Encrypt(string plaintext)
        {
            // Null or empty text returns an empty string without fetching the key, and
            // ByteDecryptor maps it back to an empty string.
            if (string.IsNullOrEmpty(plaintext))
            {
                return string.Empty;
            }

            var bytesToEncrypt = this.encoding.GetBytes(plaintext);
            var keyBytes = this.encoding.GetBytes(this.keyLoader.GetKey());
           
            return DoEncrypt(bytesToEncrypt, keyBytes);
        }

        public async Task<string> EncryptAsync(string plaintext)
        {
            if (string.IsNullOrEmpty(plaintext))
            {
                return string.Empty;
            }
            var bytesToEncrypt = this.encoding.GetBytes(plaintext);
            var keyBytes = this.encoding.GetBytes(await this.keyLoader.GetKeyAsync());

            return DoEncrypt(bytesToEncrypt, keyBytes);
        }

        private string DoEncrypt(byte[] bytesToEncrypt, byte[] keyBytes)
        {
            try
            {
                using (var aesProvider = new AesCryptoServiceProvider())
                {
                    // Each provider makes a fresh random IV, so encrypting the same text twice
                    // gives different output; the IV is written unencrypted at the start.
                    var iv = aesProvider.IV;
                    using (var ms = new MemoryStream())
                    {
                        ms.Write(iv, 0, iv.Length);
                        using (var cs = new CryptoStream(
                            ms,
                            aesProvider.CreateEncryptor(keyBytes, iv),
                            CryptoStreamMode.Write))
                        {
                            // Disposing the writer disposes the CryptoStream, which writes the
                            // final padded block, so ms.ToArray must run after these blocks close;
                            // it still works on the closed MemoryStream. E.g. 5 plaintext bytes
                            // pad to one 16-byte block, giving 16 + 16 = 32 bytes and 44 Base64
                            // characters.
                            using (var sw = new BinaryWriter(cs))
                            {
                                if (bytesToEncrypt != null)
                                {
                                    for (int i = 0; i < bytesToEncrypt.Length; i++)
                                    {
                                        sw.Write(bytesToEncrypt[i]);
                                    }
                                }
                            }
                        }

                        var result = ms.ToArray();
                        return Convert.ToBase64String(result, 0, result.Length);
                    }
                }
            }
            finally
            {
                // These arrays were made by Encrypt or EncryptAsync from the strings, so zeroing
                // them clears only these copies, never the caller's strings.
                if (bytesToEncrypt != null)
                {
                    for (int i = 0; i < bytesToEncrypt.Length; i++)
                    {
                        bytesToEncrypt[i] = 0;
                    }
                }
                if (keyBytes != null)
                {
                    for (int i = 0; i < keyBytes.Length; i++)
                    {
                        keyBytes[i] = 0;
                    }
                }
            }
        }
    }
}
