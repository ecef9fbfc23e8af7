/*
 * Produces and verifies salted SHA-256 hashes as Base64 strings laid out as the 32-byte digest
 * followed by the salt. CreateSalt hashes the UTF-8 input followed by the salt bytes. VerifySalt
 * takes everything after byte 32 as the salt, rehashes the input with it, and compares the two
 * Base64 strings. GenerateSaltBytes supplies random 20-byte salts.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace ELTADOR.Security
{
    public class SaltCreator
    {
        private HashAlgorithm _hash;

        public SaltCreator()
        {
            _hash = new SHA256Managed();
        }

        public string CreateSalt(string inputValue, byte[] saltBytes)
        {
            byte[] inputBytes = Encoding.UTF8.GetBytes(inputValue);
            byte[] inputAndSaltBytes = new byte[inputBytes.Length + saltBytes.Length];
            inputBytes.CopyTo(inputAndSaltBytes, 0);
            saltBytes.CopyTo(inputAndSaltBytes, inputBytes.Length);

            byte[] hashedBytes = _hash.ComputeHash(inputAndSaltBytes);
            // With a 20-byte salt the result is 52 bytes, which encodes to 72 Base64 characters.
            byte[] hashedAndSaltBytes = new byte[hashedBytes.Length + saltBytes.Length];
            hashedBytes.CopyTo(hashedAndSaltBytes, 0);
            saltBytes.CopyTo(hashedAndSaltBytes, hashedBytes.Length);

            string result = Convert.ToBase64String(hashedAndSaltBytes);

            return result;
        }

        public bool VerifySalt(string inputValue, string saltValue)
        {
            try
            {
                byte[] hashAndSaltBytes = Convert.FromBase64String(saltValue);
                int hashSize = 256;

                if (_hash is SHA256Managed)
                    hashSize = 256;

                int hashLength = hashSize / 8;
                // A value shorter than the digest is rejected; an exactly 32-byte value passes
                // with an empty salt.
                if (hashAndSaltBytes.Length < hashLength)
                    return false;

                byte[] saltBytes = new byte[hashAndSaltBytes.Length - hashLength];
                for (int i = 0; i < saltBytes.Length; i++)
                    saltBytes[i] = hashAndSaltBytes[hashLength + i];

                string comparisonSalt = CreateSalt(inputValue, saltBytes);
                return (saltValue == comparisonSalt);
            }
            catch (FormatException)
            {
                // Text that is not valid Base64 counts as a mismatch rather than an error.
                return false;
            }            
        }

        public byte[] GenerateSaltBytes()
        {
            byte[] saltBytes = new byte[20];
            var rngCsp = new RNGCryptoServiceProvider();
            rngCsp.GetNonZeroBytes(saltBytes);
            return saltBytes;
        }
    }
}
