/*
 * Editor-created asset holding one BarrageAsset: colour, padding and sprite arrays plus the prefab
 * used to build barrage items.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "BarrageConfig", menuName = "Config/UI/BarrageConfig")]
public class BarrageConfig : ScriptableObject
{
    public BarrageAsset barrageAssets;
}
[System.Serializable]
public class BarrageAsset
{
    public Color[] nomalBgColors;
    public Color[] contentColors;
    public Vector4[] padding;
    public Sprite[] bgSprites;
    public GameObject barragePrefab;
}
