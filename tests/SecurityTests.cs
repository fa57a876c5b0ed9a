/*
 * Checks that Security and Utilities each turn a string, non-ASCII text included, into a different
 * ciphertext that decrypts back to it, and that Utilities maps null plain text and empty
 * ciphertext to empty strings.
 */
using LANNOLOR.Solutions.Generic;
using Xunit;

namespace LANNOLOR.Tests
{
    public class SecurityTests
    {
        [Fact]
        public void EncryptedStringsDecryptToTheOriginal()
        {
            var secret = Security.Encrypt("pass wörd:1");
            Assert.NotEqual("pass wörd:1", secret);
            Assert.Equal("pass wörd:1", Security.Decrypt(secret));

            var password = Utilities.Encrypt("pass word:1");
            Assert.NotEqual("pass word:1", password);
            Assert.Equal("pass word:1", Utilities.Decrypt(password));
            Assert.Equal(string.Empty, Utilities.Encrypt(null));
            Assert.Equal(string.Empty, Utilities.Decrypt(""));
        }
    }
}
