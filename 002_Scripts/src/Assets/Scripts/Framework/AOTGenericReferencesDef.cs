using System;
using System.Collections.Generic;

/// <summary>
/// AOT泛型引用：让AOT编译器生成Hotfix跨程序集用到的泛型实例。只为编译保留，Init(null, false)不执行任何代码
/// </summary>
public static class AOTGenericReferencesDef
{
    public static void Init(object obj, bool run)
    {
        if (!run)
        {
            return;
        }
        Action<float, float, int> update = null;
        Action<bool> pause = null;
        var seDic = new Dictionary<int, string>();
        var names = new List<string>();
        GC.KeepAlive(obj);
        GC.KeepAlive(update);
        GC.KeepAlive(pause);
        GC.KeepAlive(seDic);
        GC.KeepAlive(names);
    }
}
