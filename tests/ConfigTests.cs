/*
 * Checks that generated config tables read rows from bytes in Luban's binary layout, and that
 * ConfigManager loads, caches and swaps its tables and reports a missing one. LubanWriter encodes
 * ints, bools and strings the way ByteBuf reads them. DailyTask writes one row in the order the
 * table's bean reads its fields, and the tests hand the resulting ByteBuf straight to a table
 * constructor. The manager tests share the Game collection, which xUnit runs one test at a time,
 * because they replace the ConfigManager singleton and the static maps HotfixEntry fills; each
 * restores what it changed in a finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using Bright.Serialization;
using Xunit;

public class ConfigTableTests
{
    /// <summary>Writes table data in Luban's binary layout, as the data files hold it.</summary>
    internal class LubanWriter
    {
        /// <summary>
        /// Holds the encoded bytes. Buf copies them out with ToArray, so the writer can keep
        /// growing after a buffer is taken.
        /// </summary>
        readonly List<byte> bytes = new List<byte>();

        /// <summary>
        /// Variable-length int: the number of leading one bits in the first byte says how many
        /// bytes follow, and the remaining bits carry the value high byte first. For example, 300
        /// (0x12C) is written as 0x81 0x2C, and 20000 (0x4E20) is above 0x3FFF, so it becomes 0xC0
        /// 0x4E 0x20.
        /// </summary>
        public LubanWriter Int(int v)
        {
            // The cast keeps the bit pattern, so -1 becomes 0xFFFFFFFF and falls to the last
            // branch: 0xF0 followed by four 0xFF bytes.
            uint x = (uint)v;
            // The first branch that fits is taken. 123456789 is 0x075BCD15, which is below
            // 0x10000000, so it takes the four-byte form 0xE7 0x5B 0xCD 0x15.
            if (x < 0x80) bytes.Add((byte)x);
            else if (x < 0x4000) { bytes.Add((byte)(0x80 | (x >> 8))); bytes.Add((byte)x); }
            else if (x < 0x200000) { bytes.Add((byte)(0xc0 | (x >> 16))); bytes.Add((byte)(x >> 8)); bytes.Add((byte)x); }
            else if (x < 0x10000000) { bytes.Add((byte)(0xe0 | (x >> 24))); bytes.Add((byte)(x >> 16)); bytes.Add((byte)(x >> 8)); bytes.Add((byte)x); }
            else { bytes.Add(0xf0); bytes.Add((byte)(x >> 24)); bytes.Add((byte)(x >> 16)); bytes.Add((byte)(x >> 8)); bytes.Add((byte)x); }
            return this;
        }

        public LubanWriter Bool(bool v) { bytes.Add(v ? (byte)1 : (byte)0); return this; }

        /// <summary>
        /// The length prefix counts UTF-8 bytes, not characters: each Chinese character written
        /// here takes three bytes, so a two-character key has length 6. An empty string writes only
        /// a zero length.
        /// </summary>
        public LubanWriter Str(string s)
        {
            var b = Encoding.UTF8.GetBytes(s);
            Int(b.Length);
            bytes.AddRange(b);
            return this;
        }

        public ByteBuf Buf() => new ByteBuf(bytes.ToArray());
    }

    /// <summary>
    /// Writes one TbDailyActivityTaskConfig row. The values must follow the exact order in which
    /// the generated bean reads its fields; adding, dropping or reordering one value shifts every
    /// later field and misreads the rest of the buffer. Only the id, type, name and award change
    /// from row to row.
    /// </summary>
    static void DailyTask(LubanWriter w, int taskId, int taskType, string name, int awardItem, int awardCount)
    {
        w.Int(taskId).Int(taskType);
        w.Int(1).Str("打怪").Int(20000);                      // TaskInfo: map<string,int>
        w.Int(5).Int(3).Int(0);                                 // ActivePointAward, FinishCnt, ResetType
        w.Str(name).Str("描述").Str("").Str("").Str("");       // TaskName … TaskLevelDescribe
        w.Bool(true).Str("icon_" + taskId);                     // NeedReddot, Icon
        // The leading 1 is the list length, followed by the single award's three ints.
        w.Int(1).Int(1).Int(awardItem).Int(awardCount);         // TaskAwards: list<Award_s{Type,Id,Count}>
        w.Int(-1).Bool(false);                                  // Gototarget, ShowGoBtn
    }

    [Fact]
    public void TableReadsRowsKeyMapNestedBeansAndListsFromLubanBytes()
    {
        // The table reads the row count before its rows, so it is written first.
        var w = new LubanWriter().Int(2);
        DailyTask(w, 7, 1, "日常任务", 1001, 5);
        DailyTask(w, 300, 2, "宠物捕捉", 70000, 123456789);

        var table = new cfg.Active.TbDailyActivityTaskConfig(w.Buf());

        Assert.Equal(2, table.DataList.Count);
        // Get looks rows up by task id and must return the same object DataList holds. An id no
        // row has, such as 8, gives null rather than throwing.
        var row = table.Get(300);
        Assert.Same(table.DataList[1], row);
        Assert.Null(table.Get(8));
        Assert.Equal("宠物捕捉", row.TaskName);
        Assert.Equal(20000, row.TaskInfo["打怪"]);
        Assert.True(row.NeedReddot);
        Assert.Equal("icon_300", row.Icon);
        Assert.Equal(-1, row.Gototarget);
        Assert.False(row.ShowGoBtn);
        Assert.Single(row.TaskAwards);
        Assert.Equal(70000, row.TaskAwards[0].Id);
        // 123456789 needs the four-byte int form, so this also checks that the longer encodings
        // read back correctly.
        Assert.Equal(123456789, row.TaskAwards[0].Count);
    }

    [Fact]
    public void TableOfModeOneRefusesAnotherRowCount()
    {
        // Only a zero row count is written. This single-row table refuses it with
        // SerializationException, as the test name states.
        var empty = new LubanWriter().Int(0).Buf();
        Assert.Throws<SerializationException>(() => new cfg.Other.TbGlobConfig(empty));
    }
}

[Collection("Game")]
public class ConfigManagerTests
{
    /// <summary>
    /// All the manager tests go through this shared singleton.
    /// </summary>
    static cfg.ConfigManager Config() => Manager<cfg.ConfigManager>.Instance;

    [Fact]
    public void EveryTableLoadsByItsNameFromTheShippedBundle()
    {
        var config = Config();
        // Reflection picks up every public parameterless method whose name starts with GetTb, so a
        // newly generated table getter is covered without editing the test. The method name serves
        // as the failure message.
        foreach (var get in typeof(cfg.ConfigManager).GetMethods())
        {
            if (get.Name.StartsWith("GetTb") && get.GetParameters().Length == 0)
            {
                Assert.True(get.Invoke(config, null) != null, get.Name);
            }
        }
        // Two calls return the same table object, so a table is loaded once and then reused.
        Assert.Same(config.GetTbItemConfig(), config.GetTbItemConfig());
    }

    [Fact]
    public void AfterAVersionSwitchTheNewConfigReadsTheOtherBundle()
    {
        // Dropping the singleton before setting the flag lets the next Config() build a manager
        // under the advanced flag. The finally block drops it again before clearing the flag, so
        // later tests get a manager built for the default bundle.
        Config().DestroySingleton();
        AppManager.IsAdvancedVerSion = true;
        try
        {
            Assert.NotNull(Config().GetTbExpConfig().Get(1));
        }
        finally
        {
            Config().DestroySingleton();
            AppManager.IsAdvancedVerSion = false;
        }
    }

    [Fact]
    public void MissingTableFileIsNullAndLogged()
    {
        var config = Config();
        var errors = new List<string>();
        UnityEngine.Application.LogCallback onLog = (text, stack, type) =>
        {
            if (type == UnityEngine.LogType.Error) errors.Add(text);
        };
        // The handler keeps only error-level messages. It is removed in finally so it does not
        // outlive the test, even when the assertion fails.
        UnityEngine.Application.logMessageReceived += onLog;
        try
        {
            // A table name with no file gives null and logs an error that names it.
            Assert.Null(config.loadConfigByte("item_tbnosuchconfig"));
        }
        finally
        {
            UnityEngine.Application.logMessageReceived -= onLog;
        }
        Assert.Contains(errors, e => e.Contains("item_tbnosuchconfig"));
    }

    [Fact]
    public void HotfixEntryReadsTheSoundTableIntoTheSeListAndTheColourTableIntoTheAnimationCache()
    {
        var config = Manager<cfg.ConfigManager>.Instance;
        // The private table fields are swapped through reflection for one-row tables built from
        // Luban bytes. The values saved just below are put back in finally.
        FieldInfo seField = typeof(cfg.ConfigManager).GetField("TbAnimSeConfig", BindingFlags.Instance | BindingFlags.NonPublic);
        FieldInfo colorField = typeof(cfg.ConfigManager).GetField("TbAnimChangeColor", BindingFlags.Instance | BindingFlags.NonPublic);
        object seBefore = seField.GetValue(config), colorBefore = colorField.GetValue(config);
        var seDicBefore = new Dictionary<int, string>(AppManager.SeDic);
        try
        {
            // The sound row holds key 90001 and se_90001. The colour row holds 90002, 90003,
            // mat_90003 and true, in the order the generated beans read them.
            seField.SetValue(config, new cfg.Other.TbAnimSeConfig(new ConfigTableTests.LubanWriter().Int(1).Int(90001).Str("se_90001").Buf()));
            colorField.SetValue(config, new cfg.Other.TbAnimChangeColor(new ConfigTableTests.LubanWriter().Int(1).Int(90002).Int(90003).Str("mat_90003").Bool(true).Buf()));
            // Removing the keys first means that finding them afterwards proves the two hotfix
            // methods filled them.
            AppManager.SeDic.Remove(90001);
            ClientResourceLoader.ChangeColorAnimCache.Remove(90002);

            // Both initialisers are private static methods, invoked directly with no arguments.
            typeof(HotfixEntry).GetMethod("InitLoadAnimSeConfig", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
            typeof(HotfixEntry).GetMethod("InitChangeColorAnimData", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);

            Assert.Equal("se_90001", AppManager.SeDic[90001]);
            var color = ClientResourceLoader.ChangeColorAnimCache[90002];
            // The id is compared as a uint because changeColorAnimID is unsigned.
            Assert.Equal(90003u, color.changeColorAnimID);
            Assert.Equal("mat_90003", color.changeColorMat);
            Assert.True(color.expandTexture);
        }
        finally
        {
            seField.SetValue(config, seBefore);
            colorField.SetValue(config, colorBefore);
            ClientResourceLoader.ChangeColorAnimCache.Remove(90002);
            // SeDic is rebuilt from the copy rather than only dropping 90001, so any other entry
            // that InitLoadAnimSeConfig added or replaced is undone too.
            AppManager.SeDic.Clear();
            foreach (var pair in seDicBefore) AppManager.SeDic.Add(pair.Key, pair.Value);
        }
    }
}
