using System;
using System.Security.Cryptography;

namespace GalmeBex
{
    /// <summary>
    /// Pomocnicze funkcje programu: porównanie tablic, kodowanie flag SMS, dekoder pliku
    /// aktualizacji, MD5 i porównanie numerów wersji.
    /// </summary>
    static class myLib
    {
        public static bool ArrayEquals(byte[] a, byte[] b)
        {
            if (a == null || b == null) return a == b;
            if (a.Length != b.Length) return false;
            for (int i = 0; i < a.Length; i++)
                if (a[i] != b[i]) return false;
            return true;
        }

        /// <summary>
        /// 16 flag '0'/'1' -> 4 cyfry szesnastkowe (każda cyfra to 4 flagi, pierwsza flaga to
        /// najstarszy bit).
        /// </summary>
        public static string CodeCMB(string flags)
        {
            string s = "";
            for (int i = 0; i < 4; i++)
            {
                int v = 0;
                for (int j = 0; j < 4; j++)
                    v = (v << 1) | (4 * i + j < flags.Length && flags[4 * i + j] == '1' ? 1 : 0);
                s += v.ToString("X");
            }
            return s;
        }

        /// <summary>
        /// 4 cyfry szesnastkowe -> 16 flag '0'/'1'; bajt zerowy (ramka jeszcze nie wypełniona)
        /// daje cztery zera.
        /// </summary>
        public static string deCodeCMB(string code)
        {
            string s = "";
            for (int i = 0; i < 4; i++)
            {
                int v = i < code.Length && code[i] != '\0' ? Convert.ToInt32(code[i].ToString(), 16) : 0;
                for (int j = 3; j >= 0; j--)
                    s += ((v >> j) & 1) == 1 ? '1' : '0';
            }
            return s;
        }

        /// <summary>
        /// XOR z powtarzanym kluczem na bajtach offset..offset+length; ta sama funkcja koduje.
        /// </summary>
        public static byte[] myDeCoder(byte[] data, int offset, int length, string key)
        {
            byte[] result = new byte[length];
            for (int i = 0; i < length; i++)
                result[i] = (byte)(data[offset + i] ^ (byte)key[i % key.Length]);
            return result;
        }

        public static byte[] getMD5(byte[] data)
        {
            using (MD5 md5 = MD5.Create())
                return md5.ComputeHash(data);
        }

        /// <summary>
        /// Porównuje wersje "a.b.c": 0 gdy równe, 1 gdy a jest nowsza niż b, 2 gdy starsza.
        /// </summary>
        public static int checkVersions(string a, string b)
        {
            string[] pa = a.Split('.'), pb = b.Split('.');
            for (int i = 0; i < Math.Max(pa.Length, pb.Length); i++)
            {
                int va = i < pa.Length ? Convert.ToInt32(pa[i]) : 0;
                int vb = i < pb.Length ? Convert.ToInt32(pb[i]) : 0;
                if (va != vb) return va > vb ? 1 : 2;
            }
            return 0;
        }
    }
}
