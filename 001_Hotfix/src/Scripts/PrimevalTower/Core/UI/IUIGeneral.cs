/*
 * Defines the contract that generated binding classes implement: UIBase gets the prefab path from
 * it, binds fields from a ReferenceCollector and clears them on close. An attribute tags such
 * classes and fields, optionally with a path.
 */
using UnityEngine;

/// <summary>
/// 导出UI：由UI导出工具生成的绑定代码（.Gen）实现，按ReferenceCollector.ReferenceMap的序号绑定m_字段
/// </summary>
public interface IUIGeneral
{
    string GetResPath();
    void InitGeneralObjects(GameObject collectorObj);
    void InitGeneralObjects(ReferenceCollector collector);
    void ClearGeneralObjects();
}

/// <summary>
/// 标记导出UI类与其绑定字段（"obj:节点名"）
/// </summary>
[System.AttributeUsage(System.AttributeTargets.Class | System.AttributeTargets.Field)]
public class GeneralObjectAttribute : System.Attribute
{
    public string Path { get; private set; }

    public GeneralObjectAttribute() { }

    public GeneralObjectAttribute(string path)
    {
        Path = path;
    }
}
