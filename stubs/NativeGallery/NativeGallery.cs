// Stands in for NativeGallery (the plug-in that saves images to the phone's gallery): there is no gallery here,
// so SaveImageToGallery writes the texture's pixels as a PNG file into Application.persistentDataPath/Gallery/<album>/
// and calls the callback with the result and the file's path.
using System;
using System.IO;
using System.IO.Compression;
using UnityEngine;

public static class NativeGallery
{
    public delegate void MediaSaveCallback(bool success, string path);

    public enum Permission { Denied = 0, Granted = 1, ShouldAsk = 2 }

    /// <summary>
    /// Always returns Granted without asking for permission. It also uses filenameFormatted exactly
    /// as given, so a {0} stays in the file name and an existing file is overwritten; NativeGallery
    /// replaces {0} with a number that avoids existing files.
    /// </summary>
    public static Permission SaveImageToGallery(Texture2D image, string album, string filenameFormatted, MediaSaveCallback callback = null)
    {
        string path = null;
        bool success = false;
        try
        {
            if (image == null) throw new ArgumentNullException(nameof(image));
            string dir = Path.Combine(Application.persistentDataPath, "Gallery", album ?? "");
            Directory.CreateDirectory(dir);
            path = Path.Combine(dir, filenameFormatted);
            File.WriteAllBytes(path, EncodePng(image));
            success = true;
        }
        catch (Exception e)
        {
            Debug.LogError("NativeGallery: " + e.Message);
        }
        callback?.Invoke(success, path);
        return Permission.Granted;
    }

    // RGBA, 8 bits, rows from the top (Unity's rows run from the bottom).
    static byte[] EncodePng(Texture2D tex)
    {
        int w = tex.width, h = tex.height;
        byte[] rgba = tex.GetRawTextureData();
        var raw = new MemoryStream();
        for (int y = h - 1; y >= 0; y--)
        {
            raw.WriteByte(0);
            raw.Write(rgba, y * w * 4, w * 4);
        }
        var z = new MemoryStream();
        using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) raw.WriteTo(zs);
        var png = new MemoryStream();
        png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A });
        var ihdr = new byte[13];
        BE(ihdr, 0, w); BE(ihdr, 4, h); ihdr[8] = 8; ihdr[9] = 6;
        Chunk(png, "IHDR", ihdr);
        Chunk(png, "IDAT", z.ToArray());
        Chunk(png, "IEND", new byte[0]);
        return png.ToArray();
    }

    static void Chunk(Stream s, string type, byte[] data)
    {
        var len = new byte[4]; BE(len, 0, data.Length); s.Write(len);
        var td = new byte[4 + data.Length];
        for (int i = 0; i < 4; i++) td[i] = (byte)type[i];
        Buffer.BlockCopy(data, 0, td, 4, data.Length);
        s.Write(td);
        var crc = new byte[4]; BE(crc, 0, (int)Crc(td)); s.Write(crc);
    }

    static uint Crc(byte[] b)
    {
        uint c = 0xFFFFFFFF;
        foreach (byte x in b)
        {
            c ^= x;
            for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
        }
        return ~c;
    }

    static void BE(byte[] b, int o, int v) { b[o] = (byte)(v >> 24); b[o + 1] = (byte)(v >> 16); b[o + 2] = (byte)(v >> 8); b[o + 3] = (byte)v; }
}
