using UnityEngine;

/// <summary>
/// 地图上一个导航路径点的显示数据：世界坐标和朝向(指向下一个路径点)
/// </summary>
public struct NavigateData
{
    public Vector3 WorldPostion;
    public Quaternion rotation;
}
