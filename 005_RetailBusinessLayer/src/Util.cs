/*
 * Static conversions between strings, bytes and integers: the plain variants use ASCII, which
 * turns non-ASCII characters into '?', while the Kor variants use the platform default encoding.
 */
using System;
using System.Text;

namespace Retail.BusinessLayer.Korean
{
    public class Util
    {
        public static string ToString(byte[] data)
        {
            ASCIIEncoding a = new ASCIIEncoding();
            return a.GetString(data);
        }

        public static string ToStringKor(byte[] data)
        {
            return Encoding.Default.GetString(data);
        }

        public static byte[] ToByteArray(string sStr)
        {
            ASCIIEncoding a = new ASCIIEncoding();
            return a.GetBytes(sStr);
        }

        public static byte[] ToByteArrayKor(string sStr)
        {
            return Encoding.Default.GetBytes(sStr);
        }

        public static int ToInt(byte[] data)
        {
            ASCIIEncoding a = new ASCIIEncoding();
            string s = a.GetString(data);

            // Digits decoded as ASCII are parsed, so bytes of "0042" give 42; empty or non-numeric
            // text throws FormatException.
            return Convert.ToInt32(s);
        }


    }
}
