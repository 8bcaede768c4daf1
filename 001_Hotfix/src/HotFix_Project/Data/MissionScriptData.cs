using System.Collections.Generic;
using UnityEngine;

public class MissionScriptData
{
    /// <summary>
    /// 開始任務前，需要先移動到某個地圖座標。
    /// </summary>
    public List<Vector3Int> movePoint = new List<Vector3Int>();
    /// <summary>
    /// 需要先尋找某個NPC。
    /// </summary>
    public List<int> npcindex = new List<int>();
    /// <summary>
    /// 開始任務前事前通知對話。
    /// </summary>
    public string stepStartHint;
    /// <summary>
    /// 任務目標到達完成對話。
    /// </summary>
    public string reachHint;
    /// <summary>
    /// 任務暗語。
    /// </summary>
    public string codePhrase;

    /// <summary>
    /// 重新初始化腳本任務內容。
    /// </summary>
    public void Reset()
    {
        movePoint.Clear();
        npcindex.Clear();
        // codePhrase is left untouched here. The hint strings become empty rather than null.
        stepStartHint = reachHint = string.Empty;
    }
}
