using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;
using System.Data;

namespace ELTADOR.Security
{
    public class RijndaelEncryption
    {
        private string _passphrase = "PASSPHRASE_PLACEHOLDER";
        private string _saltValue = "SALT_VALUE_PLACEHOLDER";

        private RijndaelManaged _mainAlg;

        /// <summary>
        /// Derives the key and IV from the built-in passphrase and salt.
        /// </summary>
        public RijndaelEncryption()
        {
            _buildRijndaelObject();
        }

        public RijndaelEncryption(string passphrase, string saltvalue)
        {
            Passphrase = passphrase;
            SaltValue = saltvalue;
            // Key and IV are derived only here. Setting Passphrase or SaltValue afterwards does
            // not change what Encrypt and Decrypt use. DecryptLegacy does use the new values,
            // because it reads the fields on each call.
            _buildRijndaelObject();
        }

        #region public properties

        public string Passphrase
        {
            set
            {
                // Ensure a non-empty passphrase is supplied.
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException("passphrase", "The passphrase can not be null or empty.");
                }
                _passphrase = value;
            }
        }

        public string SaltValue
        {
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException("saltvalue", "Salt can not be null or empty.");
                }
                // Rfc2898DeriveBytes rejects salts under 8 bytes. A shorter value is therefore put
                // in front of the current salt; for example "abc" becomes "abc" followed by the
                // previous salt.
                if (value.Length < 8)
                {
                    _saltValue = value + _saltValue;
                } else
                {
                    _saltValue = value;
                }

                
            }
        }
        #endregion

        #region Encrypt method
        public string Encrypt(string plaintext)
        {
            return Encrypt(plaintext, null, null);
        }

        public string Encrypt(string plaintext, byte[] rgbKey, byte[] rgbIV)
        {
            // First convert our string to encrypt into a byte array.
            byte[] textBytes = Encoding.Unicode.GetBytes(plaintext);
            Encoding.ASCII.GetBytes(_saltValue);

            // Next we have to create an encryptor from this Rijndael provider and then a memory stream that will hold the
            // encrypted data.  Finally, we need a crypto stream to actually perform the encryption.
            ICryptoTransform encryptor;
            // Both key and IV must be given to override the derived pair. If either is null, the
            // instance key and IV are used.
            if ((rgbKey != null) && (rgbIV != null))
            {
                encryptor = _mainAlg.CreateEncryptor(rgbKey, rgbIV);
            } else
            {
                encryptor = _mainAlg.CreateEncryptor();
            }

            MemoryStream memStream = new MemoryStream();
            CryptoStream encStream = new CryptoStream(memStream, encryptor, CryptoStreamMode.Write);

            // After all that, we can actually perform the encryption in one fell swoop with the encryption stream and we close it.  We also get
            // a byte array from the memory stream though we end up converting that to a Base64 string as to not muddy up our binary data.
            encStream.Write(textBytes, 0, textBytes.Length);
            // FlushFinalBlock adds the padding block, so ToArray must come after it. For example
            // "hi" is 4 UTF-16 bytes, which pads to one 16-byte block and 24 Base64 characters.
            encStream.FlushFinalBlock();
            byte[] encryptedBytes = memStream.ToArray();
            encStream.Close();
            memStream.Close();

            string encryptedValue = Convert.ToBase64String(encryptedBytes);
            return encryptedValue;
        }
        #endregion

        #region Decrypt method
        public string Decrypt(string cipherText)
        {
            return Decrypt(cipherText, null, null);
        }

        public string Decrypt(string cipherText, byte[] rgbKey, byte[] rgbIV)
        {
            // Convert the encrypted string into a byte array to use.
            byte[] cipherBytes = Convert.FromBase64String(cipherText);

            // Now we prepare the decryption setup.  First a decryptor instance, followed by the memory stream of our encrypted data.
            ICryptoTransform decryptor;
            if ((rgbKey != null) && (rgbIV != null))
            {
                decryptor = _mainAlg.CreateDecryptor(rgbKey, rgbIV);
            } else
            {
                decryptor = _mainAlg.CreateDecryptor();
            }
                

            MemoryStream memStream = new MemoryStream(cipherBytes);
            CryptoStream decStream = new CryptoStream(memStream, decryptor, CryptoStreamMode.Read);

            // To perform the decryption we create a byte array to store our decrypted data once its finished.  Then
            // we perform the decryption and store the decrypted data in that byte array, which we then use to construct
            // the original string from the user.
            byte[] plainTextBytes = new byte[cipherBytes.Length];
            int decryptedCount = decStream.Read(plainTextBytes, 0, plainTextBytes.Length);
            decStream.Close();
            memStream.Close();

            string ClearText = Encoding.Unicode.GetString(plainTextBytes, 0, decryptedCount);
            return ClearText;
        }
        #endregion

        #region Decrypt method with legacy key derivation

        public string DecryptLegacy(string cipherText)
        {
            // Convert the encrypted string into a byte array to use.
            byte[] cipherBytes = Convert.FromBase64String(cipherText);
            byte[] saltValueBytes = Encoding.ASCII.GetBytes(_saltValue);

            // PasswordDeriveBytes gives a different key and IV than Rfc2898DeriveBytes, so output
            // from Encrypt does not decrypt here.
            PasswordDeriveBytes password = new PasswordDeriveBytes(_passphrase, saltValueBytes);

            // Key bytes are drawn before IV bytes from one derivation stream. Swapping the two
            // calls changes both values.
            byte[] legacyKey = password.GetBytes(_mainAlg.KeySize / 8);
            byte[] legacyIV = password.GetBytes(_mainAlg.BlockSize / 8);

            int decryptedCount = 0;
            byte[] plainTextBytes = null;
            ICryptoTransform decryptor = _mainAlg.CreateDecryptor(legacyKey, legacyIV);

            using (MemoryStream memStream = new MemoryStream(cipherBytes))
            {
                using (CryptoStream decStream = new CryptoStream(memStream, decryptor, CryptoStreamMode.Read))
                {
                    plainTextBytes = new byte[cipherBytes.Length];
                    decryptedCount = decStream.Read(plainTextBytes, 0, plainTextBytes.Length);
                }
            }

            string ClearText = Encoding.Unicode.GetString(plainTextBytes, 0, decryptedCount);
            return ClearText;
        }

        #endregion

        private void _buildRijndaelObject()
        {

            // From here on we can set up the traditional Rijndael encrpytion fields and setup.  We start by converting our
            // salt value to a byte array as its required later on by the Rfc2898DeriveBytes when building our key.
            byte[] saltValueBytes = Encoding.ASCII.GetBytes(_saltValue);
            _mainAlg = new RijndaelManaged();

            // We will be using CBC or Cipher Block Chaining rather than ECB mode.  The default is CBC mode so this particular line
            // of code is unnecessary, but wanted to show that you have the option of choosing between the two.
            _mainAlg.Mode = CipherMode.CBC;

            // Now we setup our key for this RijndaelManaged, key first, then IV.
            Rfc2898DeriveBytes password = new Rfc2898DeriveBytes(_passphrase, saltValueBytes);
            // The defaults give a 256-bit key and a 128-bit block, so 32 key bytes and then 16 IV
            // bytes are drawn in that order.
            _mainAlg.Key = password.GetBytes(_mainAlg.KeySize / 8);
            _mainAlg.IV = password.GetBytes(_mainAlg.BlockSize / 8);
        }
    }
}
