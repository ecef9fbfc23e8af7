/*
 * Checks the two ciphers in ELTADOR.Security: a Rijndael string cipher built from a pass phrase
 * and salt, and a DES file cipher keyed with its own DefaultKey. Each test encrypts, checks that
 * the output differs from the input, then decrypts back to the original.
 */
using System;
using System.IO;
using ELTADOR.Security;
using Xunit;

namespace ELTADOR.Tests
{
    public class SecurityTests
    {
        [Fact]
        public void RijndaelRoundTripsAndDependsOnSalt()
        {
            string text = "<account><email>driver@example.com</email><password>secret</password></account>";
            string cipher = new RijndaelEncryption("pass phrase", "salty").Encrypt(text);
            Assert.NotEqual(text, cipher);
            Assert.Equal(text, new RijndaelEncryption("pass phrase", "salty").Decrypt(cipher));
            Assert.Equal(text, new RijndaelEncryption().Decrypt(new RijndaelEncryption().Encrypt(text)));
            // The same pass phrase and text under another salt must give different ciphertext.
            Assert.NotEqual(cipher, new RijndaelEncryption("pass phrase", "other salt").Encrypt(text));
            // An empty pass phrase is rejected by the constructor, before any encryption.
            Assert.Throws<ArgumentNullException>(() => new RijndaelEncryption("", "salty"));
        }

        [Fact]
        public void DesRoundTripsAFile()
        {
            // A GUID-named folder keeps runs apart, and the finally block removes it even when an
            // assertion fails.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            try
            {
                string plain = Path.Combine(dir, "account.xml"), enc = Path.Combine(dir, "account.enc"), dec = Path.Combine(dir, "out.xml");
                File.WriteAllText(plain, "<account>driver</account>");
                DESEncryption des = new DESEncryption();
                des.Encrypt(plain, enc, des.DefaultKey);
                Assert.NotEqual(File.ReadAllBytes(plain), File.ReadAllBytes(enc));
                des.Decrypt(enc, dec, des.DefaultKey);
                Assert.Equal("<account>driver</account>", File.ReadAllText(dec));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
