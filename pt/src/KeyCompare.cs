/*
 * Checks a key string against one derived from a name, a city and a year. Each input is hashed on
 * its own, slices of the three hex texts are joined and hashed again, and half of that final hex
 * text is the expected key. A null name or city is treated as an empty string.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace pt {
    class KeyCompare {
        private string name;
        private string city;
        private int year;

        private SHA1 sha1;
        private MD5 md5;

        public KeyCompare(string name, string city, int year) {
            sha1 = new SHA1CryptoServiceProvider();
            md5 = new MD5CryptoServiceProvider();

            this.name = (name != null) ? name : "";
            this.city = (city != null) ? city : "";
            this.year = year;
        }

        public bool Compare(string key) {
            return GenerateKey() == key;
        }

        private string GenerateKey() {            
            byte[] nameb = Encoding.UTF8.GetBytes(name);
            byte[] cityb = Encoding.UTF8.GetBytes(city);
            byte[] yearb = BitConverter.GetBytes(year);

            byte[] hash = sha1.ComputeHash(nameb);
            byte[] hash2 = md5.ComputeHash(cityb);
            byte[] hash3 = sha1.ComputeHash(yearb);

            String h1 = ByteArrayToString(hash);
            String h2 = ByteArrayToString(hash2);
            String h3 = ByteArrayToString(hash3);
            // h1 keeps its first two thirds, rounded down by integer division; h2 drops its first
            // quarter; h3 takes a slice half its length, starting one fifth of the way in.
            h1 = h1.Substring(0, h1.Length / 3 * 2);
            h2 = h2.Substring(h2.Length / 4);
            h3 = h3.Substring(h3.Length / 5, h3.Length / 2);

            hash = sha1.ComputeHash(Encoding.UTF8.GetBytes(h1 + h2 + h3));

            h1 = ByteArrayToString(hash);
            // Only the first half of the final hex text is kept, and Compare needs an exact,
            // case-sensitive match with it.
            return h1.Substring(0, h1.Length / 2);
        }

        /// <summary>
        /// Formats bytes with "X2", giving uppercase two-digit hex, which the key string must match
        /// exactly.
        /// </summary>
        private static String ByteArrayToString(byte[] arrInput) {
            int i;
            StringBuilder sOutput = new StringBuilder(arrInput.Length);
            for (i = 0; i < arrInput.Length-1; i++) {
                sOutput.Append(arrInput[i].ToString("X2"));
            }
            return sOutput.ToString();
        }
    }
}
