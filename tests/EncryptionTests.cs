/*
 * Checks that TripleDES encryption returns the original text for random texts and keys, for
 * explicit key and IV bytes in both argument orders, and for non-ASCII text and keys. It also
 * checks a RijndaelSimple round trip and the null results on bad input.
 */
using System;
using System.Text;
using BaseFunctions.Encryption;
using Xunit;

namespace ProofsAndAlgorithms.Tests
{
    public class EncryptionTests
    {
        [Fact]
        public void TripleDESGivesEveryTextBack()
        {
            // A fixed seed makes the 2000 random cases the same on every run.
            Random random = new Random(7);
            for (int n = 0; n < 2000; n++)
            {
                StringBuilder text = new StringBuilder(), key = new StringBuilder();
                // Characters stay below 0xD800, so no lone surrogate halves occur and every text
                // is valid UTF-16.
                for (int i = random.Next(1, 20); i > 0; i--) text.Append((char)random.Next(0x20, 0xD800));
                for (int i = random.Next(1, 30); i > 0; i--) key.Append((char)random.Next(0x21, 0x7F));
                string cipher = TripleDESEncryption.EncryptData(text.ToString(), key.ToString());
                Assert.NotEqual(text.ToString(), cipher);
                Assert.Equal(text.ToString(), TripleDESEncryption.DecryptData(cipher, key.ToString()));
            }

            // A 24-byte key and an 8-byte IV. EncryptData is tried with the text first and with
            // the text last.
            byte[] desKey = Encoding.ASCII.GetBytes("0123456789abcdefghijklmn"), desIV = Encoding.ASCII.GetBytes("ivector8");
            Assert.Equal("Grüße", TripleDESEncryption.DecryptData(TripleDESEncryption.EncryptData("Grüße", desKey, desIV), desKey, desIV));
            Assert.Equal("Grüße", TripleDESEncryption.DecryptData(TripleDESEncryption.EncryptData(desKey, desIV, "Grüße"), desKey, desIV));
            // Null text encrypts to an empty string.
            Assert.Equal("", TripleDESEncryption.EncryptData(null, "key"));
            Assert.Equal("Grüße", TripleDESEncryption.DecryptData(TripleDESEncryption.EncryptData("Grüße", "Schlüssel"), "Schlüssel"));
        }

        [Fact]
        public void RijndaelGivesTheTextBack()
        {
            string cipher = RijndaelSimple.Encrypt("Grüße aus Köln", "pass phrase", "salt value", "SHA1", 2, "@1B2c3D4e5F6g7H8", 256);
            Assert.NotEqual("Grüße aus Köln", cipher);
            Assert.Equal("Grüße aus Köln", RijndaelSimple.Decrypt(cipher, "pass phrase", "salt value", "SHA1", 2, "@1B2c3D4e5F6g7H8", 256));
            // Text that is not Base64 gives null instead of an exception.
            Assert.Null(RijndaelSimple.Decrypt("no base64!", "pass phrase", "salt value", "SHA1", 2, "@1B2c3D4e5F6g7H8", 256));
            // The seventh argument is shortened to a nine-character string, and Encrypt then gives
            // null.
            Assert.Null(RijndaelSimple.Encrypt("Grüße", "pass phrase", "salt value", "SHA1", 2, "too short", 256));
        }
    }
}
