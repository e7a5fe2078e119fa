/*
 * Tests CryptoServiceProvider with a FileStrategy that reads its key from a file. It covers round
 * trips in the default and Latin-1 encodings, a different result for each encryption, pass-through
 * of text that isn't Base64, the empty and null cases, and salted hashes. xUnit creates a new
 * instance for each test, so the constructor writes a fresh temporary key file per test and
 * Dispose deletes it.
 */
using System;
using System.IO;
using System.Text;
using Pellanex.Core.Security;
using Xunit;

namespace Pellanex.Core.Tests
{
    public class SecurityTests : IDisposable
    {
        private readonly string keyFile = Path.GetTempFileName();

        public SecurityTests()
        {
            // FileStrategy checks the file when it is built, so the file must exist before any
            // test creates a provider.
            File.WriteAllText(keyFile, "Q7vN2kLp9XrT4mWs8ZcY1bHd6FgJ3eUa");
        }

        public void Dispose()
        {
            File.Delete(keyFile);
        }

        [Fact]
        public void EncryptThenDecrypt_WithKeyFile_GivesInputBack()
        {
            var crypto = new CryptoServiceProvider(new FileStrategy(keyFile));

            var encrypted = crypto.Encrypt("Grüße, O'Brien");

            Assert.NotEqual("Grüße, O'Brien", encrypted);
            Assert.Equal("Grüße, O'Brien", crypto.Decrypt(encrypted));
        }

        [Fact]
        public void EncryptThenDecrypt_OtherEncodingOrNullCharacter_GivesInputBack()
        {
            var crypto = new CryptoServiceProvider(new FileStrategy(keyFile));

            // Latin1 is given to both Encrypt and Decrypt. The second check shows that a NUL
            // inside the text survives the round trip.
            Assert.Equal("Grüße", crypto.Decrypt(crypto.Encrypt("Grüße", Encoding.Latin1), Encoding.Latin1));
            Assert.Equal("a\0b", crypto.Decrypt(crypto.Encrypt("a\0b")));
        }

        [Fact]
        public void Encrypt_SameTextTwice_UsesFreshIv()
        {
            var crypto = new CryptoServiceProvider(new FileStrategy(keyFile));

            // Encrypting the same text twice gives two different outputs.
            Assert.NotEqual(crypto.Encrypt("same"), crypto.Encrypt("same"));
        }

        [Fact]
        public void Decrypt_NonBase64Text_IsReturnedUnchanged()
        {
            var crypto = new CryptoServiceProvider(new FileStrategy(keyFile));

            // Text with spaces and an exclamation mark isn't valid Base64, and Decrypt returns it
            // as it is instead of failing.
            Assert.Equal("plain stored value!", crypto.Decrypt("plain stored value!"));
        }

        [Fact]
        public void EmptyText_EncryptsAndDecryptsToEmpty()
        {
            var crypto = new CryptoServiceProvider(new FileStrategy(keyFile));

            Assert.Equal(string.Empty, crypto.Encrypt(string.Empty));
            // Decrypt treats null as empty text.
            Assert.Equal(string.Empty, crypto.Decrypt(null));
        }

        [Fact]
        public void FileStrategy_MissingFile_FailsAtConstruction()
        {
            // A missing key file is reported when the strategy is built, not on first use.
            Assert.Throws<ArgumentException>(() => new FileStrategy(keyFile + ".missing"));
        }

        [Fact]
        public void SaltedHash_SameInputAndSalt_GivesSameHash()
        {
            var crypto = new CryptoServiceProvider(new FileStrategy(keyFile));
            var salt = crypto.CreateSalt();

            Assert.Equal(44, salt.Length);
            // The hash is the same for a given input and salt, so a hash can be checked by
            // recomputing it with the stored salt.
            Assert.Equal(crypto.CreateSaltedHash("secret", salt), crypto.CreateSaltedHash("secret", salt));
        }

        [Fact]
        public void SaltedHash_OtherSalt_GivesOtherHash()
        {
            var crypto = new CryptoServiceProvider(new FileStrategy(keyFile));
            var salt1 = crypto.CreateSalt();
            var salt2 = crypto.CreateSalt();

            Assert.NotEqual(salt1, salt2);
            // Each CreateSalt call gives a new salt, and a different salt changes the hash of the
            // same input.
            Assert.NotEqual(crypto.CreateSaltedHash("secret", salt1), crypto.CreateSaltedHash("secret", salt2));
        }
    }
}
