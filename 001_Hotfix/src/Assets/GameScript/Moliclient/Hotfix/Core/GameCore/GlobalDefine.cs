using System.IO;
using System.Text;
using UnityEngine;

/// <summary>
/// 全局定义
/// </summary>
public static class GlobalDefine
{
    public static readonly Encoding UTF8 = new UTF8Encoding(false);

    /// <summary>
    /// 地图文件目录(楼层dat、跨图寻路图)
    /// </summary>
    public static string MAP_PATH => Path.Combine(Application.persistentDataPath, "map");
}
