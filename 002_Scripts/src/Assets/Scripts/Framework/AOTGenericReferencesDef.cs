/*
 * Init returns at once unless run is true, and then it only constructs and discards four generic
 * collection objects.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// AOT泛型引用：让AOT编译器生成Hotfix跨程序集用到的泛型实例。只为编译保留，Init(null, false)不执行
/// </summary>
public static class AOTGenericReferencesDef
{
    public static void Init(object obj, bool run)
    {
        if (!run)
        {
            return;
        }
        new Dictionary<int, string>();
        new List<string>();
        new List<Action<float, float, int>>();
        new List<Action<bool>>();
    }
}
