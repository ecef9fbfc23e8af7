/*
 * Encrypts and decrypts whole files with DES, using the provider's default CBC mode and padding.
 * The key string is turned into bytes with ASCII, and the same bytes also serve as the IV. Encrypt
 * reads the entire input into memory and writes it through an encrypting CryptoStream. Decrypt
 * streams the input through a decrypting CryptoStream into the output. A file decrypts correctly
 * only with the key string it was encrypted with.
 */
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace ELTADOR.Security
{
    public class DESEncryption
    {
        private string _desKey = "CHANGEME";

        public string DefaultKey
        {
            get
            {
                return _desKey;
            }
        }

        static private string GenerateKey()
        {
            DESCryptoServiceProvider desCrypto = (DESCryptoServiceProvider)DES.Create();
            return ASCIIEncoding.ASCII.GetString(desCrypto.Key);
        }

        public void Encrypt(string inputFileName, string outputFileName, string sKey)
        {
            using (FileStream fin = new FileStream(inputFileName, FileMode.Open, FileAccess.Read))
            {
                // FileMode.Create overwrites any existing output file.
                using (FileStream fout = new FileStream(outputFileName, FileMode.Create ,FileAccess.Write))
                {
                    DESCryptoServiceProvider cryptSvc = new DESCryptoServiceProvider();
                    // DES takes exactly 8 key bytes, and the same 8 bytes must also fit the 8-byte
                    // IV, so a key string that does not encode to 8 ASCII bytes makes these
                    // setters throw.
                    cryptSvc.Key = System.Text.Encoding.ASCII.GetBytes(sKey);
                    cryptSvc.IV = System.Text.Encoding.ASCII.GetBytes(sKey);

                    ICryptoTransform encryptor =cryptSvc.CreateEncryptor();
                    CryptoStream encStream = new CryptoStream(fout, encryptor, CryptoStreamMode.Write);

                    byte[] bin = new byte[fin.Length];
                    fin.Read(bin, 0, bin.Length);
                    encStream.Write(bin, 0, bin.Length);

                    // Closing the CryptoStream writes the final padded block to fout before the
                    // using block ends; without it the output would lack its last block.
                    encStream.Close();
                }
            }
        }

        public void Decrypt(string inputFileName, string outputFileName, string sKey)
        {
            DESCryptoServiceProvider cryptSvc = new DESCryptoServiceProvider();
            cryptSvc.Key = System.Text.Encoding.ASCII.GetBytes(sKey);
            cryptSvc.IV = System.Text.Encoding.ASCII.GetBytes(sKey);

            using (FileStream fin = new FileStream(inputFileName, FileMode.Open, FileAccess.Read))
            {
                ICryptoTransform desdecrypt = cryptSvc.CreateDecryptor();
                CryptoStream decStream = new CryptoStream(fin, desdecrypt, CryptoStreamMode.Read);

                using (FileStream fout = new FileStream(outputFileName, FileMode.Create, FileAccess.Write))
                {
                    // Padding is checked and removed at the end of the stream, so a wrong key or a
                    // truncated file can throw a CryptographicException during the copy.
                    decStream.CopyTo(fout);
                    fout.Flush();
                }
            }
        }
    }
}
