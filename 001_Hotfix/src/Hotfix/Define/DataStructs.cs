/*
 * Plain structs that bundle fields used together as one value: a mission reward, a navigation
 * rotation and position, and an efficiency entry with a callback.
 */
using System;
using UnityEngine;

public struct MissionReward
{
    public int type;
    public ItemData item;
    public PetData pet;
}

internal struct NavigateData
{
    public Quaternion rotation;
    public Vector3 WorldPostion;
}

public struct OnHookEfficiencyStruct
{
    public int id;
    public string name;
    public string iconPath;
    public int value;
    public int countDownTime;
    public Action callback;
}
