/*
 * XXTEA over little-endian 32-bit words, with a 16-byte key cut or zero-padded from the key's
 * UTF-8 bytes. Encrypt packs the bytes into words, adds one trailing word holding the byte count,
 * mixes the array in place and unpacks all of it. Decrypt mixes the words back and uses that
 * trailing word to drop the padding.
 */
using System;
using System.Text;

/// <summary>
/// XXTEA 加解密（本地账号文件）。密钥取UTF8字节的前16字节（不足补0），明文长度随数据一起加密。
/// </summary>
public static class XXTEA1
{
    /// <summary>
    /// Added to sum once per cycle; Decrypt starts from q times it, wrapping, and subtracts until
    /// sum is zero again.
    /// </summary>
    private const uint Delta = 0x9E3779B9;

    public static byte[] Encrypt(byte[] data, string key)
    {
        if (data == null || data.Length == 0) return data;
        return ToBytes(Encrypt(ToUInts(data, true), ToUInts(FixKey(key), false)), false);
    }

    public static byte[] Decrypt(byte[] data, string key)
    {
        if (data == null || data.Length == 0 || data.Length % 4 != 0) return data;
        return ToBytes(Decrypt(ToUInts(data, false), ToUInts(FixKey(key), false)), true);
    }

    public static string DecryptToString(byte[] data, string key)
    {
        byte[] plain = Decrypt(data, key);
        // A null from ToBytes means the stored length failed its check, and it becomes an empty
        // string.
        return plain == null ? "" : Encoding.UTF8.GetString(plain);
    }

    private static byte[] FixKey(string key)
    {
        var fixedKey = new byte[16];
        byte[] bytes = Encoding.UTF8.GetBytes(key ?? "");
        Array.Copy(bytes, fixedKey, Math.Min(16, bytes.Length));
        return fixedKey;
    }

    private static uint MX(uint sum, uint y, uint z, int p, uint e, uint[] k)
    {
        return (z >> 5 ^ y << 2) + (y >> 3 ^ z << 4) ^ (sum ^ y) + (k[p & 3 ^ e] ^ z);
    }

    private static uint[] Encrypt(uint[] v, uint[] k)
    {
        int n = v.Length - 1;
        if (n < 1) return v;
        uint z = v[n], y, sum = 0, e;
        // The round count shrinks as the array grows: 3 words (n = 2) give 6 + 52 / 3 = 23 rounds.
        int p, q = 6 + 52 / (n + 1);
        unchecked
        {
            while (0 < q--)
            {
                sum += Delta;
                e = sum >> 2 & 3;
                for (p = 0; p < n; p++)
                {
                    y = v[p + 1];
                    z = v[p] += MX(sum, y, z, p, e, k);
                }
                y = v[0];
                z = v[n] += MX(sum, y, z, p, e, k);
            }
        }
        return v;
    }

    private static uint[] Decrypt(uint[] v, uint[] k)
    {
        int n = v.Length - 1;
        if (n < 1) return v;
        uint z, y = v[0], sum, e;
        int p, q = 6 + 52 / (n + 1);
        unchecked
        {
            // q * Delta wraps in unchecked arithmetic, and after exactly q subtractions sum is
            // zero again, so the loop runs q rounds.
            sum = (uint)(q * Delta);
            while (sum != 0)
            {
                e = sum >> 2 & 3;
                for (p = n; p > 0; p--)
                {
                    z = v[p - 1];
                    y = v[p] -= MX(sum, y, z, p, e, k);
                }
                z = v[n];
                y = v[0] -= MX(sum, y, z, p, e, k);
                sum -= Delta;
            }
        }
        return v;
    }

    private static uint[] ToUInts(byte[] data, bool includeLength)
    {
        int length = data.Length;
        // Rounds up to whole words: 5 bytes give 2 words, with byte 4 going into word 1 at shift
        // 0.
        int n = ((length & 3) == 0) ? (length >> 2) : ((length >> 2) + 1);
        uint[] result;
        if (includeLength)
        {
            result = new uint[n + 1];
            result[n] = (uint)length;
        }
        else
        {
            result = new uint[n];
        }
        for (int i = 0; i < length; i++)
            result[i >> 2] |= (uint)data[i] << ((i & 3) << 3);
        return result;
    }

    private static byte[] ToBytes(uint[] data, bool includeLength)
    {
        int n = data.Length << 2;
        if (includeLength)
        {
            int m = (int)data[data.Length - 1];
            n -= 4;
            // The stored length must fit inside the last padded word. For 3 words holding 5, n
            // becomes 8, and 5 lies in 5..8, so 5 bytes come back; any other length yields null.
            if (m < n - 3 || m > n) return null;
            n = m;
        }
        var result = new byte[n];
        for (int i = 0; i < n; i++)
            result[i] = (byte)(data[i >> 2] >> ((i & 3) << 3));
        return result;
    }
}
