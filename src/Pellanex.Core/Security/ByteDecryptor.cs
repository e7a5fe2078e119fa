/*
 * Reverses ByteEncryptor: the Base64 input is decoded, its first 16 bytes are taken as the AES IV,
 * and the rest is decrypted with the key string's bytes under the encoding that also decodes the
 * plaintext.
 */
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System;
using System.Threading.Tasks;

namespace Pellanex.Core.Security
{
    public class ByteDecryptor
    {
        private readonly IKeyStrategy keyLoader;

        private readonly Encoding encoding;

        public ByteDecryptor(IKeyStrategy keyloader, Encoding encoding)
        {
            this.keyLoader = keyloader;
            this.encoding = encoding;
        }

        public string Decrypt(string encrypted)
        {
            // Null or empty input yields an empty string, matching ByteEncryptor, which turns
            // empty text into an empty string.
            if (string.IsNullOrEmpty(encrypted))
            {
                return string.Empty;
            }
            // Text that is not valid Base64 throws FormatException here, before any key is
            // fetched.
            var textBytes = Convert.FromBase64String(encrypted);
            var keyBytes = this.encoding.GetBytes(this.keyLoader.GetKey());

            return DoDecrypt(textBytes, keyBytes);
        }

        public async Task<string> DecryptAsync(string encrypted)
        {
            if (string.IsNullOrEmpty(encrypted))
            {
                return string.Empty;
            }
            var textBytes = Convert.FromBase64String(encrypted);
            var keyBytes = this.encoding.GetBytes(await this.keyLoader.GetKeyAsync());
            return DoDecrypt(textBytes, keyBytes);
        }

        private string DoDecrypt(byte[] textBytes, byte[] keyBytes)
        {
            // The provider's default CBC mode and PKCS7 padding must match ByteEncryptor's, and
            // the encoded key must be 16, 24 or 32 bytes long.
            using (var aesProvider = new AesCryptoServiceProvider())
            using (var ms = new MemoryStream(textBytes))
            {
                var iv = new byte[16];

                ms.Read(iv, 0, iv.Length);

                using (var cs = new CryptoStream(
                    ms,
                    aesProvider.CreateDecryptor(keyBytes, iv),
                    CryptoStreamMode.Read))
                using (var sr = new StreamReader(cs, this.encoding))
                {
                    return sr.ReadToEnd();
                }
            }
        }
    }
}
