/*
 * Produces and checks lowercase hexadecimal SHA-1 checksums of text. GenerateChecksum hashes a
 * fixed four-byte prefix followed by the UTF-8 bytes of the input, HexToText renders the 20-byte
 * digest as 40 characters, and VerifyChecksum recomputes the checksum and compares it with the
 * given one.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.SqlServer.Server;
using System.Security.Cryptography;

namespace ELTADOR.Security
{
    public class ChecksumVerification
    {
       public string GenerateChecksum(string input)
        {
            byte[] loader = new byte[] { 0x01, 0x02, 0x03, 0x04 };
            // Only the first 256 characters count, so inputs that share those characters get the
            // same checksum.
            if (input.Length > 256)
            {
                input = input.Substring(0, 256);
            }
            byte[] stringBytes = Encoding.UTF8.GetBytes(input);
            byte[] loaderAndString = new byte[stringBytes.Length + loader.Length];
            loader.CopyTo(loaderAndString, 0);
            stringBytes.CopyTo(loaderAndString, loader.Length);
            SHA1 sha = new SHA1CryptoServiceProvider();
            byte[] sha1 = sha.ComputeHash(loaderAndString);
            string result = this.HexToText(sha1);

            return result;
        }

       public bool VerifyChecksum(string input, string checksum)
       {
            string comparisonToken = this.GenerateChecksum(input);
            // The ordinal comparison is case-sensitive, so an uppercase hex checksum never
            // matches.
            bool result = comparisonToken == checksum;
            return result;
       }

        public string HexToText(byte[] hexValue)
        {
            StringBuilder builder = new StringBuilder();
            foreach (byte b in hexValue)
            {
                builder.AppendFormat("{0:x2}", b);
            }
            return builder.ToString();
        }
    }
}
