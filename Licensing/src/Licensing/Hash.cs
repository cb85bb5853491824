/*
 * Converts text to Base64 and back through ASCII bytes, with no key or hashing involved; each
 * static method undoes the other, but characters outside ASCII become '?' and do not survive the
 * round trip.
 */
using System;
using System.Text;

namespace Licensing
{
    public class Hash
    {
        public Hash() {}

        public static string GetEncryptedData(string input)
        {
            //Encoding.ASCII use only little 127 symbol ASCII table,
            //    other symbols will be lost
            //Encoding.UTF8 support all unicode characters

            byte[] encbuff = System.Text.Encoding.ASCII.GetBytes(input);
            // For example "AB" becomes "QUI=".
            string encodedString = Convert.ToBase64String(encbuff);
            return encodedString;
        }

        public static string GetDecryptedData(string input)
        {
            byte[] encbuff = Convert.FromBase64String(input);
            string decodedString = Encoding.ASCII.GetString(encbuff);
            return decodedString;
        }
    }
}
