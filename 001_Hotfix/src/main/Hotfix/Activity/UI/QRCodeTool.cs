using QRCoder;
using UnityEngine;

// Draws a text (a share link, a pay url) as a QR code into a texture of the asked size, black modules on white;
// used by ShareSavePanel and RechargeTipPanel. The QR matrix comes from the QRCoder package.
public class QRCodeTool
{
    public Texture2D NormalEncodeQRCode(string content, Vector2Int size)
    {
        int width = Mathf.Max(1, size.x);
        int height = Mathf.Max(1, size.y);
        Texture2D tex = new Texture2D(width, height);
        using (QRCodeGenerator generator = new QRCodeGenerator())
        using (QRCodeData data = generator.CreateQrCode(content ?? string.Empty, QRCodeGenerator.ECCLevel.M))
        {
            var matrix = data.ModuleMatrix;
            int count = matrix.Count;
            Color32[] pixels = new Color32[width * height];
            for (int y = 0; y < height; y++)
            {
                // texture rows go bottom-up, the matrix top-down
                int row = (height - 1 - y) * count / height;
                for (int x = 0; x < width; x++)
                {
                    bool dark = matrix[row][x * count / width];
                    pixels[y * width + x] = dark ? new Color32(0, 0, 0, 255) : new Color32(255, 255, 255, 255);
                }
            }
            tex.SetPixels32(pixels);
        }
        tex.Apply();
        return tex;
    }
}
