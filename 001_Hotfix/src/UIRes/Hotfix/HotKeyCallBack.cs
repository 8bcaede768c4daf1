/*
 * Toggles gameplay panels when Ctrl is held with a key bound to each action, and keeps those
 * bindings in a text file. OnInit hooks update onto the EventCenter update beat and loads the
 * bindings. When the file exists they come from it, with any missing action filled in from
 * DefaultHotKey; otherwise DefaultHotKey alone is used and written out. Each frame update acts
 * only while a Control key is held in game mode, and the first bound key pressed closes its panel
 * if open or opens it. The BossKey binding is not handled here but is copied to
 * BossKey.bosskeyCode on load and save.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Hotfix.Core;
using Elravex;
using UnityEngine;

/// <summary>
/// 快捷键管理，按住Ctrl加对应按键打开或关闭界面
/// </summary>
public class HotKeyCallBack : Manager<HotKeyCallBack>
{
    /// <summary>
    /// Maps action names to keys; update and the BossKey lines index it directly, so every
    /// DefaultHotKey name must be present first, which InitHotkeyRecord ensures.
    /// </summary>
    public Dictionary<string, KeyCode> HotkeyRecord;

    public static Dictionary<string, KeyCode> DefaultHotKey = new Dictionary<string, KeyCode>
    {
        { "Bag", KeyCode.B },
        { "Pet", KeyCode.P },
        { "Character", KeyCode.C },
        { "Collection", KeyCode.G },
        { "Make", KeyCode.D },
        { "Map", KeyCode.M },
        { "BossKey", KeyCode.F1 },
    };

    private readonly string HotkeyFile = FileUtil.TempPath + "Hotkey.txt";

    protected override void OnInit()
    {
        TrustEventHandle(SingletonExt<EventCenter>.Instance.UpdateBeat.Add(update));
        HotkeyRecord = new Dictionary<string, KeyCode>();
        InitHotkeyRecord();
    }

    private void update()
    {
        if (!Input.GetKey(KeyCode.LeftControl) && !Input.GetKey(KeyCode.RightControl))
        {
            return;
        }

        if (PlayerDataHolder.GameType != GAME_TYPE.GAME)
        {
            return;
        }

        // Keys are tested in a fixed order and each branch returns, so if two bound keys are
        // pressed in one frame only the earlier one in this order is handled.
        if (Input.GetKeyDown(HotkeyRecord["Pet"]))
        {
            PetMainPanel petPanel = UIManager.GetUIPanel<PetMainPanel>();
            // Each branch toggles: an open panel is closed, otherwise it is opened, some of them
            // through their manager rather than the panel itself.
            if (petPanel.eUIState == EUIState.Open)
            {
                petPanel.Close();
                return;
            }
            Manager<PetManager>.Instance.OpenPetMain("", -1);
            return;
        }

        if (Input.GetKeyDown(HotkeyRecord["Bag"]))
        {
            BackPackPanel bagPanel = UIManager.GetUIPanel<BackPackPanel>();
            if (bagPanel.eUIState == EUIState.Open)
            {
                bagPanel.Close();
                return;
            }
            UIManager.GetUIPanel<BackPackPanel>().Open();
            return;
        }

        if (Input.GetKeyDown(HotkeyRecord["Character"]))
        {
            RoleInfoPanel rolePanel = UIManager.GetUIPanel<RoleInfoPanel>();
            if (rolePanel.eUIState == EUIState.Open)
            {
                rolePanel.Close();
                return;
            }
            UIManager.GetUIPanel<RoleInfoPanel>().Open(false);
            return;
        }

        if (Input.GetKeyDown(HotkeyRecord["Collection"]))
        {
            CollectionPanel collectionPanel = UIManager.GetUIPanel<CollectionPanel>();
            if (collectionPanel.eUIState == EUIState.Open)
            {
                collectionPanel.Close();
                return;
            }
            Manager<CollectionManager>.Instance.Open(PlayerDataHolder.SelectPlayerUid);
            return;
        }

        if (Input.GetKeyDown(HotkeyRecord["Make"]))
        {
            makePanel makeUI = UIManager.GetUIPanel<makePanel>();
            if (makeUI.eUIState == EUIState.Open)
            {
                makeUI.Close();
                return;
            }
            Manager<MakeManager>.Instance.Open(0, -1);
            return;
        }

        if (Input.GetKeyDown(HotkeyRecord["Map"]))
        {
            WorldMapPanel mapPanel = UIManager.GetUIPanel<WorldMapPanel>();
            if (mapPanel.eUIState == EUIState.Open)
            {
                mapPanel.Close();
                return;
            }
            UIManager.GetUIPanel<WorldMapPanel>().Open();
        }
    }

    protected override void OnDisConnect()
    {
    }

    protected override void OnDestroy()
    {
    }

    /// <summary>
    /// 读取本地快捷键记录，没有记录时使用默认快捷键并保存
    /// </summary>
    private void InitHotkeyRecord()
    {
        if (File.Exists(HotkeyFile))
        {
            foreach (string line in File.ReadAllLines(HotkeyFile))
            {
                // Each line is read as name,code; a repeated name overwrites the earlier entry,
                // and names not found in DefaultHotKey are kept as well.
                string[] parts = line.Trim().Split(",", StringSplitOptions.None);
                HotkeyRecord[parts[0]] = (KeyCode)HexStringExtensions.ToInt(parts[1], 0);
            }
            // Defaults added here are not written back; they reach the file on the next
            // SaveHotkey.
            CheckRecordData();
        }
        else
        {
            HotkeyRecord.Clear();
            foreach (KeyValuePair<string, KeyCode> pair in DefaultHotKey)
            {
                HotkeyRecord[pair.Key] = pair.Value;
            }
            // Writing the defaults out means later launches take the file branch.
            SaveHotkey();
        }
        BossKey.bosskeyCode = HotkeyRecord["BossKey"];
    }

    public void SaveHotkey()
    {
        // Overwrites the file with one name,code line per entry, writing the code as the KeyCode's
        // integer value.
        using (StreamWriter writer = new StreamWriter(HotkeyFile))
        {
            foreach (KeyValuePair<string, KeyCode> pair in HotkeyRecord)
            {
                writer.WriteLine(string.Format("{0},{1}", pair.Key, (int)pair.Value));
            }
        }
        // Refreshing bosskeyCode here lets a changed BossKey binding take effect without reloading
        // the file.
        BossKey.bosskeyCode = HotkeyRecord["BossKey"];
    }

    /// <summary>
    /// 补全记录中缺少的快捷键，默认按键已被占用时随机分配
    /// </summary>
    private void CheckRecordData()
    {
        foreach (KeyValuePair<string, KeyCode> pair in DefaultHotKey)
        {
            // Example: if the file binds Map to B and has no Bag line, Bag's default key B is
            // already taken, so Bag gets a random free key instead.
            if (!HotkeyRecord.ContainsKey(pair.Key))
            {
                KeyCode key = pair.Value;
                foreach (KeyCode used in HotkeyRecord.Values)
                {
                    if (used == pair.Value)
                    {
                        key = GetRandomKey();
                        break;
                    }
                }
                HotkeyRecord[pair.Key] = key;
            }
        }
    }

    private KeyCode GetRandomKey()
    {
        // Draws from AvailableHotKey, casts the value to KeyCode and recurses until the draw is
        // not already bound, so at least one AvailableHotKey value must still be free.
        Array values = Enum.GetValues(typeof(AvailableHotKey));
        int index = new System.Random().Next(values.Length);
        KeyCode key = (KeyCode)values.GetValue(index);
        bool isUsed = false;
        foreach (KeyCode used in HotkeyRecord.Values)
        {
            if (used == key)
            {
                isUsed = true;
                break;
            }
        }
        if (isUsed)
        {
            key = GetRandomKey();
        }
        return key;
    }
}
