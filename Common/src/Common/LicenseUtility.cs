using System;
using System.Security.Cryptography;
using System.Text;

namespace Common
{
    /// <summary>
    /// A licence key: its expiry date and device count. The key is 25 characters of base 32
    /// holding 125 bits: the expiry as days since 1 January 2000 (16 bits), the devices (8 bits)
    /// and a keyed check of those three bytes (101 bits), so a typed or altered key does not load.
    /// </summary>
    public class LicenseUtility
    {
        const int KeyLength = 25;
        const string Alphabet = "ABCDEFGHJKLMNPQRSTUVWXYZ23456789";
        static readonly DateTime FirstDay = new DateTime(2000, 1, 1);
        static readonly byte[] CheckKey = Encoding.ASCII.GetBytes("PIDPrinter licence check");

        /// <summary>The expiry of a licence with no end: the largest date a key can hold.</summary>
        public static DateTime UnlimitedTime = FirstDay.AddDays(ushort.MaxValue);

        public DateTime ExpiredDate { get; private set; }
        public int Devices { get; private set; }

        /// <summary>The trial made on first use: 30 days from today, for one device.</summary>
        public static LicenseUtility GenerateTemporary()
        {
            LicenseUtility license = new LicenseUtility();
            license.ExpiredDate = DateTime.Now.Date.AddDays(30);
            license.Devices = 1;
            return license;
        }

        public string Generate()
        {
            int days = (int)(ExpiredDate.Date - FirstDay).TotalDays;
            byte[] bits = Sign(new byte[] { (byte)(days >> 8), (byte)days, (byte)Devices });
            StringBuilder key = new StringBuilder();
            for (int i = 0; i < KeyLength; i++)
            {
                int value = 0;
                for (int bit = i * 5; bit < i * 5 + 5; bit++)
                    value = (value << 1) | ((bits[bit >> 3] >> (7 - (bit & 7))) & 1);
                key.Append(Alphabet[value]);
            }
            return key.ToString();
        }

        /// <summary>Returns false, and leaves the values as they were, for any text that is not a key made here.</summary>
        public bool Load(string key)
        {
            if (key == null || key.Length != KeyLength)
                return false;
            byte[] bits = new byte[16];
            for (int i = 0; i < KeyLength; i++)
            {
                int value = Alphabet.IndexOf(char.ToUpperInvariant(key[i]));
                if (value < 0)
                    return false;
                for (int bit = 0; bit < 5; bit++)
                    if (((value >> (4 - bit)) & 1) != 0)
                        bits[(i * 5 + bit) >> 3] |= (byte)(0x80 >> ((i * 5 + bit) & 7));
            }
            byte[] expected = Sign(new byte[] { bits[0], bits[1], bits[2] });
            for (int i = 3; i < 16; i++)
                if (bits[i] != expected[i])
                    return false;
            ExpiredDate = FirstDay.AddDays((bits[0] << 8) | bits[1]);
            Devices = bits[2];
            return true;
        }

        /// <summary>The three content bytes followed by the check, 128 bits of which the key keeps 125.</summary>
        static byte[] Sign(byte[] content)
        {
            byte[] bits = new byte[16];
            content.CopyTo(bits, 0);
            using (HMACSHA256 hmac = new HMACSHA256(CheckKey))
                Array.Copy(hmac.ComputeHash(content), 0, bits, 3, 13);
            bits[15] &= 0xF8;
            return bits;
        }
    }
}
