using UnityEngine;

/// <summary>
/// 挂在UI预制体上，按导出顺序保存需要绑定的对象（GameObject或组件），由InitGeneralObjects按序号取用
/// </summary>
public class ReferenceCollector : MonoBehaviour
{
    public Object[] ReferenceMap = new Object[0];
}

/// <summary>
/// 嵌套的导出子UI（Com_xxx）的引用集合
/// </summary>
public class ExportUI : ReferenceCollector
{
}
