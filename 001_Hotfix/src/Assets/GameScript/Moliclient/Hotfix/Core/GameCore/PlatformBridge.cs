/// <summary>
/// 平台桥接：打开网址
/// </summary>
public static class PlatformBridge
{
    public static void OpenURL(string url)
    {
        // Passes the URL straight to Unity's Application.OpenURL without checking it.
        UnityEngine.Application.OpenURL(url);
    }
}
