/*
 * Empty class; its constructor holds no state or logic.
 */
using UnityEngine;

//坐标系管理
public class CoordinateManager 
{
    public CoordinateManager()
    {

    }
}
