/*
 * Wraps the byte-level encryptor, decryptor and hasher behind string methods that default to
 * UTF-8. Each call builds a new encryptor or decryptor from the current KeyStrategy, so assigning
 * another strategy takes effect on the next call. Without a strategy argument, the key comes from
 * the "PKey" app setting.
 */
using System.Text;
using System.Security.Cryptography;
using System;
using System.Threading.Tasks;

namespace Pellanex.Core.Security
{
    public class CryptoServiceProvider
    {
        private IKeyStrategy _keyStrategy;
        public IKeyStrategy KeyStrategy {
            get {
                return _keyStrategy;
            }
            set {
                _keyStrategy = value;
            }
        }

        public CryptoServiceProvider()
        {
           _keyStrategy = new AppConfigStrategy();
        }

        public CryptoServiceProvider(IKeyStrategy strategy)
        {
           _keyStrategy = strategy;
        }

        public string Encrypt(string plaintext)
        {
            return Encrypt(plaintext, Encoding.UTF8);
        }

        public string Encrypt(string plaintext, Encoding encoding)
        {
            var bencr = new ByteEncryptor(_keyStrategy, encoding);            
            return bencr.Encrypt(plaintext);
        }

        public async Task<string> EncryptAsync(string plaintext)
        {
            return await EncryptAsync(plaintext, Encoding.UTF8);
        }

        public async Task<string> EncryptAsync(string plaintext, Encoding encoding)
        {
            var bencr = new ByteEncryptor(_keyStrategy, encoding);
            return await bencr.EncryptAsync(plaintext);
        }

        public string Decrypt(string encryptedText)
        {
            return Decrypt(encryptedText, Encoding.UTF8);
        }

        /// <summary>
        /// Input that is not valid Base64 comes back unchanged, e.g. "abc" returns "abc"; other
        /// failures, such as a wrong key, still propagate.
        /// </summary>
        public string Decrypt(string encryptedText, Encoding encoding)
        {
            try
            {
                var bdecr = new ByteDecryptor(_keyStrategy, encoding);
                return bdecr.Decrypt(encryptedText);
            }
            catch(FormatException)
            {
                return encryptedText;
            }
        }

        public async Task<string> DecryptAsync(string encryptedText)
        {
            return await DecryptAsync(encryptedText, Encoding.UTF8);
        }

        /// <summary>
        /// Unlike the synchronous Decrypt, this does not catch FormatException, so non-Base64 input
        /// throws.
        /// </summary>
        public async Task<string> DecryptAsync(string encryptedText, Encoding encoding)
        {
            var bdecr = new ByteDecryptor(_keyStrategy, encoding);
            return await bdecr.DecryptAsync(encryptedText);                      
        }

        /// <summary>
        /// 32 random bytes, returned as a 44-character Base64 string.
        /// </summary>
        public string CreateSalt()
        {
            var hasher = new StringHasher();
            return hasher.CreateSalt(32);
        }

        /// <summary>
        /// Uses UTF-8 for both text and salt; pass the salt from CreateSalt unchanged to reproduce
        /// the hash.
        /// </summary>
        public string CreateSaltedHash(string plaintext, string salt)
        {
            var srhasher = new StringHasher();
            return srhasher.HashWithSalt(plaintext, salt);
        }
    }
}
