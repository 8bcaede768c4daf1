/*
 * Turns one binary record into a fixed set of dungeon settings. The constructor pulls three
 * strings and then 117 integers from a ByteBuf in one fixed sequence and stores each in a property
 * that has a private setter. DeserializeDungeonConfig is the static entry point that wraps the
 * constructor, GetTypeId reports a constant numeric tag for the type, and ToString dumps every
 * value for inspection. Resolve and TranslateText take no action, so after loading no value is
 * linked to another table or passed through a translator. The one ordering the code needs is that
 * the buffer's bytes follow the read sequence exactly.
 */
using Bright.Serialization;
using System.Collections.Generic;
using Elravex;
using System;



namespace cfg.Map
{
/// <summary>
/// Sealed and derived from BeanBase, which is why GetTypeId below is an override. Every property
/// has a private setter and only the constructor assigns them, so once construction finishes the
/// class's own members never change an instance's values.
/// </summary>
public sealed class DungeonConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// Reads every field straight from the buffer with no length prefix, version check or field
    /// tag, so the position of each read is the only thing that ties bytes to a property. Swapping
    /// two lines, dropping one or inserting a new read shifts every later property. For example, an
    /// extra ReadInt placed before the MAPDUNGEONCONFID read would put the intended ID into
    /// MAPDUNGEONCONFMAKEACCEPT, the intended MAKEACCEPT into CHECKTIMEID, and so on down the list,
    /// with the final value left unread. Whatever writes these records has to change in step with
    /// any edit here.
    /// </summary>
    public DungeonConfig(ByteBuf _buf) 
    {
        // The three name strings come first and are the only non-integer reads. They are kept
        // exactly as read, because TranslateText below never calls its translator on them.
        MAPDUNGEONCONFFLOORNAME = _buf.ReadString();
        MAPDUNGEONCONFFLOORNAMEMIDDLE = _buf.ReadString();
        MAPDUNGEONCONFFLOORNAMETAIL = _buf.ReadString();
        // From here to the end of the constructor every read is ReadInt, 117 in total. Each value
        // is stored as a raw number, and nothing in this class checks its range or sign, or
        // whether an ID it holds exists anywhere else.
        MAPDUNGEONCONFID = _buf.ReadInt();
        // MAKEACCEPT, CHECKTIMEID, DELETEACCEPT and EXPIRE are four plain integers read back to
        // back. A percentage such as 150 or -5, or an expiry of 0, is stored unchanged, so any
        // clamping or special handling of zero has to happen in the code that reads the property.
        MAPDUNGEONCONFMAKEACCEPT = _buf.ReadInt();
        MAPDUNGEONCONFCHECKTIMEID = _buf.ReadInt();
        MAPDUNGEONCONFDELETEACCEPT = _buf.ReadInt();
        MAPDUNGEONCONFEXPIRE = _buf.ReadInt();
        // MAPID and FLOOR pick the location, and the next four reads give a rectangle on it as a
        // FROM corner and a TO corner. The corners are stored separately and never reordered, so
        // XFROM 10 with XTO 4 reaches callers as 10 and 4.
        MAPDUNGEONCONFMAPID = _buf.ReadInt();
        MAPDUNGEONCONFFLOOR = _buf.ReadInt();
        MAPDUNGEONCONFXFROM = _buf.ReadInt();
        MAPDUNGEONCONFYFROM = _buf.ReadInt();
        MAPDUNGEONCONFXTO = _buf.ReadInt();
        MAPDUNGEONCONFYTO = _buf.ReadInt();
        // The exit block has the same shape as the location block above it: a map, a floor, then
        // four coordinates read as X-from, Y-from, X-to, Y-to. That order matters because the two
        // Y reads sit between the two X reads, and swapping them would mix up the corners with
        // nothing failing at load time.
        MAPDUNGEONCONFEXITMAPID = _buf.ReadInt();
        MAPDUNGEONCONFEXITFLOOR = _buf.ReadInt();
        MAPDUNGEONCONFEXITXFROM = _buf.ReadInt();
        MAPDUNGEONCONFEXITYFROM = _buf.ReadInt();
        MAPDUNGEONCONFEXITXTO = _buf.ReadInt();
        MAPDUNGEONCONFEXITYTO = _buf.ReadInt();
        // MAKENUM and STAIRTYPE are single integers. Like the tile, wall and image values that
        // follow, they are stored as bare indices; any lookup into other tables happens outside
        // this class, since Resolve receives the tables but leaves them unused.
        MAPDUNGEONCONFMAKENUM = _buf.ReadInt();
        MAPDUNGEONCONFSTAIRTYPE = _buf.ReadInt();
        // The two tile values come before OTHEROBJ and the five wall values. Each keeps whatever
        // index the data holds, including 0 or a negative number.
        MAPDUNGEONCONFBASETILE = _buf.ReadInt();
        MAPDUNGEONCONFOTHERTILE = _buf.ReadInt();
        MAPDUNGEONCONFOTHEROBJ = _buf.ReadInt();
        // The flipped wall variants are read as values of their own rather than computed from the
        // unflipped ones, so the data must supply all five wall entries even when some of them
        // repeat.
        MAPDUNGEONCONFBASEWALLHORIZONTAL = _buf.ReadInt();
        MAPDUNGEONCONFBASEWALLHORIZONTALUPTURN = _buf.ReadInt();
        MAPDUNGEONCONFBASEWALLVERTICAL = _buf.ReadInt();
        MAPDUNGEONCONFBASEWALLVERTICALUPTURN = _buf.ReadInt();
        MAPDUNGEONCONFBASEWALLCROSS = _buf.ReadInt();
        // The eight image reads come in OUT/IN, UP/DOWN and HORIZONTAL/VERTICAL pairs. Each pair
        // is two independent reads, so swapping the two lines of a pair would silently exchange
        // their values.
        MAPDUNGEONCONFIMGENTRANCEOUT = _buf.ReadInt();
        MAPDUNGEONCONFIMGENTRANCEIN = _buf.ReadInt();
        MAPDUNGEONCONFIMGEXITOUT = _buf.ReadInt();
        MAPDUNGEONCONFIMGEXITIN = _buf.ReadInt();
        MAPDUNGEONCONFIMGSTAIRSUP = _buf.ReadInt();
        MAPDUNGEONCONFIMGSTAIRSDOWN = _buf.ReadInt();
        MAPDUNGEONCONFIMGDOORHORIZONTAL = _buf.ReadInt();
        MAPDUNGEONCONFIMGDOORVERTICAL = _buf.ReadInt();
        // DSPFLOORNUMBER is followed by three FROM/TO pairs, for floor count, X size and Y size.
        // The lower and upper bound of each pair are read as two separate ints: a range of 3 to 5
        // floors is stored as 3 and 5. Whether a bound is inclusive, and what happens when FROM
        // exceeds TO, is left to whatever reads the properties.
        MAPDUNGEONCONFDSPFLOORNUMBER = _buf.ReadInt();
        MAPDUNGEONCONFFLOORNUMFROM = _buf.ReadInt();
        MAPDUNGEONCONFFLOORNUMTO = _buf.ReadInt();
        // With XSIZFROM 20, XSIZTO 40, YSIZFROM 15 and YSIZTO 30, the four properties hold exactly
        // 20, 40, 15 and 30. Nothing here picks a size inside either range.
        MAPDUNGEONCONFFLOORXSIZFROM = _buf.ReadInt();
        MAPDUNGEONCONFFLOORXSIZTO = _buf.ReadInt();
        MAPDUNGEONCONFFLOORYSIZFROM = _buf.ReadInt();
        MAPDUNGEONCONFFLOORYSIZTO = _buf.ReadInt();
        // The room size limits are named MIN/MAX rather than FROM/TO but are read the same way: X
        // min, then X max, then Y min, then Y max.
        MAPDUNGEONCONFROOMSIZXMIN = _buf.ReadInt();
        MAPDUNGEONCONFROOMSIZXMAX = _buf.ReadInt();
        MAPDUNGEONCONFROOMSIZYMIN = _buf.ReadInt();
        MAPDUNGEONCONFROOMSIZYMAX = _buf.ReadInt();
        // The encounter block is read as the ID, then an enemy level range, then a per-floor step,
        // then a chance value. With LVFROM 5, LVTO 10 and EXPONENT 2, the three properties hold 5,
        // 10 and 2. How they combine with the floor number is not worked out in this class.
        MAPDUNGEONCONFENCOUNTID = _buf.ReadInt();
        MAPDUNGEONCONFENEMYLVFROM = _buf.ReadInt();
        MAPDUNGEONCONFENEMYLVTO = _buf.ReadInt();
        MAPDUNGEONCONFENEMYLVEXPONENT = _buf.ReadInt();
        // TREASUREBOXNUM, BGM and SHAVE are single integers read between the encounter block and
        // the first of the ten repeated groups.
        MAPDUNGEONCONFENCOUNTPROBABILITY = _buf.ReadInt();
        MAPDUNGEONCONFTREASUREBOXNUM = _buf.ReadInt();
        MAPDUNGEONCONFBGM = _buf.ReadInt();
        MAPDUNGEONCONFSHAVE = _buf.ReadInt();
        // Ten groups of four reads follow, always in the order kind, ROOMAVE, ONEROOMAVE, GROUP.
        // Counting the three strings, group 1 starts at the 58th value read and each later group
        // starts four values further on, so group 10 starts at the 94th.
        MAPDUNGEONCONFKAZARI1 = _buf.ReadInt();
        MAPDUNGEONCONFKZ1ROOMAVE = _buf.ReadInt();
        MAPDUNGEONCONFKZ1ONEROOMAVE = _buf.ReadInt();
        MAPDUNGEONCONFKZ1GROUP = _buf.ReadInt();
        // Groups 2 to 10 repeat group 1's layout exactly. Adding an eleventh group, or a fifth
        // value to each group, would shift every read after it, including the boss, reward and NPC
        // values.
        MAPDUNGEONCONFKAZARI2 = _buf.ReadInt();
        MAPDUNGEONCONFKZ2ROOMAVE = _buf.ReadInt();
        MAPDUNGEONCONFKZ2ONEROOMAVE = _buf.ReadInt();
        MAPDUNGEONCONFKZ2GROUP = _buf.ReadInt();
        MAPDUNGEONCONFKAZARI3 = _buf.ReadInt();
        MAPDUNGEONCONFKZ3ROOMAVE = _buf.ReadInt();
        MAPDUNGEONCONFKZ3ONEROOMAVE = _buf.ReadInt();
        MAPDUNGEONCONFKZ3GROUP = _buf.ReadInt();
        MAPDUNGEONCONFKAZARI4 = _buf.ReadInt();
        MAPDUNGEONCONFKZ4ROOMAVE = _buf.ReadInt();
        MAPDUNGEONCONFKZ4ONEROOMAVE = _buf.ReadInt();
        MAPDUNGEONCONFKZ4GROUP = _buf.ReadInt();
        MAPDUNGEONCONFKAZARI5 = _buf.ReadInt();
        MAPDUNGEONCONFKZ5ROOMAVE = _buf.ReadInt();
        MAPDUNGEONCONFKZ5ONEROOMAVE = _buf.ReadInt();
        MAPDUNGEONCONFKZ5GROUP = _buf.ReadInt();
        MAPDUNGEONCONFKAZARI6 = _buf.ReadInt();
        MAPDUNGEONCONFKZ6ROOMAVE = _buf.ReadInt();
        MAPDUNGEONCONFKZ6ONEROOMAVE = _buf.ReadInt();
        MAPDUNGEONCONFKZ6GROUP = _buf.ReadInt();
        MAPDUNGEONCONFKAZARI7 = _buf.ReadInt();
        MAPDUNGEONCONFKZ7ROOMAVE = _buf.ReadInt();
        MAPDUNGEONCONFKZ7ONEROOMAVE = _buf.ReadInt();
        MAPDUNGEONCONFKZ7GROUP = _buf.ReadInt();
        MAPDUNGEONCONFKAZARI8 = _buf.ReadInt();
        MAPDUNGEONCONFKZ8ROOMAVE = _buf.ReadInt();
        MAPDUNGEONCONFKZ8ONEROOMAVE = _buf.ReadInt();
        MAPDUNGEONCONFKZ8GROUP = _buf.ReadInt();
        MAPDUNGEONCONFKAZARI9 = _buf.ReadInt();
        MAPDUNGEONCONFKZ9ROOMAVE = _buf.ReadInt();
        MAPDUNGEONCONFKZ9ONEROOMAVE = _buf.ReadInt();
        MAPDUNGEONCONFKZ9GROUP = _buf.ReadInt();
        // This is the last group. Its GROUP value is the 97th value in the record, and the boss
        // value comes straight after it.
        MAPDUNGEONCONFKAZARI10 = _buf.ReadInt();
        MAPDUNGEONCONFKZ10ROOMAVE = _buf.ReadInt();
        MAPDUNGEONCONFKZ10ONEROOMAVE = _buf.ReadInt();
        MAPDUNGEONCONFKZ10GROUP = _buf.ReadInt();
        // After the groups come the boss value and three NPC-related values, each a single int
        // read once. REWARDTYPE and REWARDNPC are two separate reads that fill two separate
        // properties.
        MAPDUNGEONCONFBOSSNUMBER = _buf.ReadInt();
        MAPDUNGEONCONFREWARDTYPE = _buf.ReadInt();
        MAPDUNGEONCONFREWARDNPC = _buf.ReadInt();
        MAPDUNGEONCONFTOBOSSNPC = _buf.ReadInt();
        // Eight tag/average pairs follow, always tag first and average second. Pair 1's tag is the
        // 102nd value in the record, and pair 8's average is the 117th.
        MAPDUNGEONCONFOTHERNPC1 = _buf.ReadInt();
        MAPDUNGEONCONFOTHERNPC1AVE = _buf.ReadInt();
        MAPDUNGEONCONFOTHERNPC2 = _buf.ReadInt();
        MAPDUNGEONCONFOTHERNPC2AVE = _buf.ReadInt();
        MAPDUNGEONCONFOTHERNPC3 = _buf.ReadInt();
        MAPDUNGEONCONFOTHERNPC3AVE = _buf.ReadInt();
        MAPDUNGEONCONFOTHERNPC4 = _buf.ReadInt();
        MAPDUNGEONCONFOTHERNPC4AVE = _buf.ReadInt();
        MAPDUNGEONCONFOTHERNPC5 = _buf.ReadInt();
        MAPDUNGEONCONFOTHERNPC5AVE = _buf.ReadInt();
        MAPDUNGEONCONFOTHERNPC6 = _buf.ReadInt();
        MAPDUNGEONCONFOTHERNPC6AVE = _buf.ReadInt();
        MAPDUNGEONCONFOTHERNPC7 = _buf.ReadInt();
        MAPDUNGEONCONFOTHERNPC7AVE = _buf.ReadInt();
        MAPDUNGEONCONFOTHERNPC8 = _buf.ReadInt();
        MAPDUNGEONCONFOTHERNPC8AVE = _buf.ReadInt();
        // The last three reads close the record. MAPDUNGEONCONFHIDE is the 120th and final value,
        // so the constructor leaves the buffer just past this record, where a following record, if
        // any, begins.
        MAPDUNGEONCONFOUTBGM = _buf.ReadInt();
        MAPDUNGEONCONFPALET = _buf.ReadInt();
        MAPDUNGEONCONFHIDE = _buf.ReadInt();
    }

    /// <summary>
    /// A static factory that only forwards to the constructor. Each read advances through the
    /// buffer, so calling it again on the same ByteBuf reads the next record in line rather than
    /// the same one.
    /// </summary>
    public static DungeonConfig DeserializeDungeonConfig(ByteBuf _buf)
    {
        // Builds a new instance on every call with nothing cached, so two calls on copies of the
        // same bytes give two distinct objects holding equal values.
        return new DungeonConfig(_buf);
    }

    /// <summary>
    /// フロア名
    /// </summary>
    public string MAPDUNGEONCONFFLOORNAME { get; private set; }
    /// <summary>
    /// フロア名
    /// </summary>
    public string MAPDUNGEONCONFFLOORNAMEMIDDLE { get; private set; }
    /// <summary>
    /// フロア名
    /// </summary>
    public string MAPDUNGEONCONFFLOORNAMETAIL { get; private set; }
    /// <summary>
    /// ダンジョンID
    /// </summary>
    public int MAPDUNGEONCONFID { get; private set; }
    /// <summary>
    /// ダンジョン生成確率（%）
    /// </summary>
    public int MAPDUNGEONCONFMAKEACCEPT { get; private set; }
    /// <summary>
    /// 生成確率判定時期（特殊時間変数ID）
    /// </summary>
    public int MAPDUNGEONCONFCHECKTIMEID { get; private set; }
    /// <summary>
    /// 時間経過で消滅させる確率（%）
    /// </summary>
    public int MAPDUNGEONCONFDELETEACCEPT { get; private set; }
    /// <summary>
    /// 有効期限（分）
    /// </summary>
    public int MAPDUNGEONCONFEXPIRE { get; private set; }
    /// <summary>
    /// 出現マップ
    /// </summary>
    public int MAPDUNGEONCONFMAPID { get; private set; }
    /// <summary>
    /// 出現マップのフロア
    /// </summary>
    public int MAPDUNGEONCONFFLOOR { get; private set; }
    /// <summary>
    /// 開始X
    /// </summary>
    public int MAPDUNGEONCONFXFROM { get; private set; }
    /// <summary>
    /// 開始Y
    /// </summary>
    public int MAPDUNGEONCONFYFROM { get; private set; }
    /// <summary>
    /// 終了X
    /// </summary>
    public int MAPDUNGEONCONFXTO { get; private set; }
    /// <summary>
    /// 終了Y
    /// </summary>
    public int MAPDUNGEONCONFYTO { get; private set; }
    /// <summary>
    /// 出口移動マップ
    /// </summary>
    public int MAPDUNGEONCONFEXITMAPID { get; private set; }
    /// <summary>
    /// 出口移動マップのフロア
    /// </summary>
    public int MAPDUNGEONCONFEXITFLOOR { get; private set; }
    /// <summary>
    /// 出口移動マップX
    /// </summary>
    public int MAPDUNGEONCONFEXITXFROM { get; private set; }
    /// <summary>
    /// 出口移動マップY
    /// </summary>
    public int MAPDUNGEONCONFEXITYFROM { get; private set; }
    /// <summary>
    /// 出口移動マップX
    /// </summary>
    public int MAPDUNGEONCONFEXITXTO { get; private set; }
    /// <summary>
    /// 出口移動マップY
    /// </summary>
    public int MAPDUNGEONCONFEXITYTO { get; private set; }
    /// <summary>
    /// 生成母数
    /// </summary>
    public int MAPDUNGEONCONFMAKENUM { get; private set; }
    /// <summary>
    /// 階段の種類（beanidx2005）
    /// </summary>
    public int MAPDUNGEONCONFSTAIRTYPE { get; private set; }
    /// <summary>
    /// 基礎タイル種類（cgb101idx1021）
    /// </summary>
    public int MAPDUNGEONCONFBASETILE { get; private set; }
    /// <summary>
    /// 装飾タイル種類（cgb101idx1021）
    /// </summary>
    public int MAPDUNGEONCONFOTHERTILE { get; private set; }
    /// <summary>
    /// 装飾物に使う画像（効果.画像配置）
    /// </summary>
    public int MAPDUNGEONCONFOTHEROBJ { get; private set; }
    /// <summary>
    /// 外壁（横）（cgb101idx1022）
    /// </summary>
    public int MAPDUNGEONCONFBASEWALLHORIZONTAL { get; private set; }
    /// <summary>
    /// 外壁（横・上下反転）（cgb101idx1022）
    /// </summary>
    public int MAPDUNGEONCONFBASEWALLHORIZONTALUPTURN { get; private set; }
    /// <summary>
    /// 外壁（縦）（cgb101idx1022）
    /// </summary>
    public int MAPDUNGEONCONFBASEWALLVERTICAL { get; private set; }
    /// <summary>
    /// 外壁（縦・左右反転）（cgb101idx1022）
    /// </summary>
    public int MAPDUNGEONCONFBASEWALLVERTICALUPTURN { get; private set; }
    /// <summary>
    /// 外壁（十字）（cgb101idx1022）
    /// </summary>
    public int MAPDUNGEONCONFBASEWALLCROSS { get; private set; }
    /// <summary>
    /// 名称（cgb101ScreenEffectEntranceIN）
    /// </summary>
    public int MAPDUNGEONCONFIMGENTRANCEOUT { get; private set; }
    /// <summary>
    /// 名称（cgb101ScreenEffectEntranceIN）
    /// </summary>
    public int MAPDUNGEONCONFIMGENTRANCEIN { get; private set; }
    /// <summary>
    /// 名称（cgb101ScreenEffectDungeonExitOUT）
    /// </summary>
    public int MAPDUNGEONCONFIMGEXITOUT { get; private set; }
    /// <summary>
    /// 名称（cgb101ScreenEffectDungeonExitIN）
    /// </summary>
    public int MAPDUNGEONCONFIMGEXITIN { get; private set; }
    /// <summary>
    /// 名称（cgb101ScreenEffectStairsUP）
    /// </summary>
    public int MAPDUNGEONCONFIMGSTAIRSUP { get; private set; }
    /// <summary>
    /// 名称（cgb101ScreenEffectStairsDOWN）
    /// </summary>
    public int MAPDUNGEONCONFIMGSTAIRSDOWN { get; private set; }
    /// <summary>
    /// 名称（cgb101ScreenEffectDoorHorizontal）
    /// </summary>
    public int MAPDUNGEONCONFIMGDOORHORIZONTAL { get; private set; }
    /// <summary>
    /// 名称（cgb101ScreenEffectDoorVertical）
    /// </summary>
    public int MAPDUNGEONCONFIMGDOORVERTICAL { get; private set; }
    /// <summary>
    /// 画面に表示するフロア番（ゲーム変数）
    /// </summary>
    public int MAPDUNGEONCONFDSPFLOORNUMBER { get; private set; }
    /// <summary>
    /// フロア数（開始）
    /// </summary>
    public int MAPDUNGEONCONFFLOORNUMFROM { get; private set; }
    /// <summary>
    /// フロア数（終了）
    /// </summary>
    public int MAPDUNGEONCONFFLOORNUMTO { get; private set; }
    /// <summary>
    /// フロアサイズX（開始）
    /// </summary>
    public int MAPDUNGEONCONFFLOORXSIZFROM { get; private set; }
    /// <summary>
    /// フロアサイズX（終了）
    /// </summary>
    public int MAPDUNGEONCONFFLOORXSIZTO { get; private set; }
    /// <summary>
    /// フロアサイズY（開始）
    /// </summary>
    public int MAPDUNGEONCONFFLOORYSIZFROM { get; private set; }
    /// <summary>
    /// フロアサイズY（終了）
    /// </summary>
    public int MAPDUNGEONCONFFLOORYSIZTO { get; private set; }
    /// <summary>
    /// 部屋サイズX（min）
    /// </summary>
    public int MAPDUNGEONCONFROOMSIZXMIN { get; private set; }
    /// <summary>
    /// 部屋サイズX（MAX）
    /// </summary>
    public int MAPDUNGEONCONFROOMSIZXMAX { get; private set; }
    /// <summary>
    /// 部屋サイズY（min）
    /// </summary>
    public int MAPDUNGEONCONFROOMSIZYMIN { get; private set; }
    /// <summary>
    /// 部屋サイズY（MAX）
    /// </summary>
    public int MAPDUNGEONCONFROOMSIZYMAX { get; private set; }
    /// <summary>
    /// エンカウントID
    /// </summary>
    public int MAPDUNGEONCONFENCOUNTID { get; private set; }
    /// <summary>
    /// エネミー出現レベル（FROM）
    /// </summary>
    public int MAPDUNGEONCONFENEMYLVFROM { get; private set; }
    /// <summary>
    /// エネミー出現レベル（TO）
    /// </summary>
    public int MAPDUNGEONCONFENEMYLVTO { get; private set; }
    /// <summary>
    /// エネミー出現レベル（階層増分）
    /// </summary>
    public int MAPDUNGEONCONFENEMYLVEXPONENT { get; private set; }
    /// <summary>
    /// エンカウント発生確率（%）
    /// </summary>
    public int MAPDUNGEONCONFENCOUNTPROBABILITY { get; private set; }
    /// <summary>
    /// トレジャーボックス発⽣確率（%）
    /// </summary>
    public int MAPDUNGEONCONFTREASUREBOXNUM { get; private set; }
    /// <summary>
    /// BGM
    /// </summary>
    public int MAPDUNGEONCONFBGM { get; private set; }
    /// <summary>
    /// 指定タグ（回廊）
    /// </summary>
    public int MAPDUNGEONCONFSHAVE { get; private set; }
    /// <summary>
    /// 飾り地形1種類
    /// </summary>
    public int MAPDUNGEONCONFKAZARI1 { get; private set; }
    /// <summary>
    /// 飾り地形1の1部屋あたり（平均）
    /// </summary>
    public int MAPDUNGEONCONFKZ1ROOMAVE { get; private set; }
    /// <summary>
    /// 飾り地形1の1カ所あたり（平均）
    /// </summary>
    public int MAPDUNGEONCONFKZ1ONEROOMAVE { get; private set; }
    /// <summary>
    /// 飾り地形1のグループ化
    /// </summary>
    public int MAPDUNGEONCONFKZ1GROUP { get; private set; }
    /// <summary>
    /// 飾り地形2種類
    /// </summary>
    public int MAPDUNGEONCONFKAZARI2 { get; private set; }
    /// <summary>
    /// 飾り地形2の1部屋あたり（平均）
    /// </summary>
    public int MAPDUNGEONCONFKZ2ROOMAVE { get; private set; }
    /// <summary>
    /// 飾り地形2の1カ所あたり（平均）
    /// </summary>
    public int MAPDUNGEONCONFKZ2ONEROOMAVE { get; private set; }
    /// <summary>
    /// 飾り地形2のグループ化
    /// </summary>
    public int MAPDUNGEONCONFKZ2GROUP { get; private set; }
    /// <summary>
    /// 飾り地形3種類
    /// </summary>
    public int MAPDUNGEONCONFKAZARI3 { get; private set; }
    /// <summary>
    /// 飾り地形3の1部屋あたり（平均）
    /// </summary>
    public int MAPDUNGEONCONFKZ3ROOMAVE { get; private set; }
    /// <summary>
    /// 飾り地形3の1カ所あたり（平均）
    /// </summary>
    public int MAPDUNGEONCONFKZ3ONEROOMAVE { get; private set; }
    /// <summary>
    /// 飾り地形3のグループ化
    /// </summary>
    public int MAPDUNGEONCONFKZ3GROUP { get; private set; }
    /// <summary>
    /// 飾り地形4用種類
    /// </summary>
    public int MAPDUNGEONCONFKAZARI4 { get; private set; }
    /// <summary>
    /// 飾り地形4の1部屋あたり（平均）
    /// </summary>
    public int MAPDUNGEONCONFKZ4ROOMAVE { get; private set; }
    /// <summary>
    /// 飾り地形4の1カ所あたり（平均）
    /// </summary>
    public int MAPDUNGEONCONFKZ4ONEROOMAVE { get; private set; }
    /// <summary>
    /// 飾り地形4のグループ化
    /// </summary>
    public int MAPDUNGEONCONFKZ4GROUP { get; private set; }
    /// <summary>
    /// 飾り地形5用種類
    /// </summary>
    public int MAPDUNGEONCONFKAZARI5 { get; private set; }
    /// <summary>
    /// 飾り地形5の1部屋あたり（平均）
    /// </summary>
    public int MAPDUNGEONCONFKZ5ROOMAVE { get; private set; }
    /// <summary>
    /// 飾り地形5の1カ所あたり（平均）
    /// </summary>
    public int MAPDUNGEONCONFKZ5ONEROOMAVE { get; private set; }
    /// <summary>
    /// 飾り地形5のグループ化
    /// </summary>
    public int MAPDUNGEONCONFKZ5GROUP { get; private set; }
    /// <summary>
    /// 飾り地形6用種類
    /// </summary>
    public int MAPDUNGEONCONFKAZARI6 { get; private set; }
    /// <summary>
    /// 飾り地形6の1部屋あたり（平均）
    /// </summary>
    public int MAPDUNGEONCONFKZ6ROOMAVE { get; private set; }
    /// <summary>
    /// 飾り地形6の1カ所あたり（平均）
    /// </summary>
    public int MAPDUNGEONCONFKZ6ONEROOMAVE { get; private set; }
    /// <summary>
    /// 飾り地形6のグループ化
    /// </summary>
    public int MAPDUNGEONCONFKZ6GROUP { get; private set; }
    /// <summary>
    /// 飾り地形7用種類
    /// </summary>
    public int MAPDUNGEONCONFKAZARI7 { get; private set; }
    /// <summary>
    /// 飾り地形7の1部屋あたり（平均）
    /// </summary>
    public int MAPDUNGEONCONFKZ7ROOMAVE { get; private set; }
    /// <summary>
    /// 飾り地形7の1カ所あたり（平均）
    /// </summary>
    public int MAPDUNGEONCONFKZ7ONEROOMAVE { get; private set; }
    /// <summary>
    /// 飾り地形7のグループ化
    /// </summary>
    public int MAPDUNGEONCONFKZ7GROUP { get; private set; }
    /// <summary>
    /// 飾り地形8用種類
    /// </summary>
    public int MAPDUNGEONCONFKAZARI8 { get; private set; }
    /// <summary>
    /// 飾り地形8の1部屋あたり（平均）
    /// </summary>
    public int MAPDUNGEONCONFKZ8ROOMAVE { get; private set; }
    /// <summary>
    /// 飾り地形8の1カ所あたり（平均）
    /// </summary>
    public int MAPDUNGEONCONFKZ8ONEROOMAVE { get; private set; }
    /// <summary>
    /// 飾り地形8のグループ化
    /// </summary>
    public int MAPDUNGEONCONFKZ8GROUP { get; private set; }
    /// <summary>
    /// 飾り地形9用種類
    /// </summary>
    public int MAPDUNGEONCONFKAZARI9 { get; private set; }
    /// <summary>
    /// 飾り地形9の1部屋あたり（平均）
    /// </summary>
    public int MAPDUNGEONCONFKZ9ROOMAVE { get; private set; }
    /// <summary>
    /// 飾り地形9の1カ所あたり（平均）
    /// </summary>
    public int MAPDUNGEONCONFKZ9ONEROOMAVE { get; private set; }
    /// <summary>
    /// 飾り地形9のグループ化
    /// </summary>
    public int MAPDUNGEONCONFKZ9GROUP { get; private set; }
    /// <summary>
    /// 飾り地形10用種類
    /// </summary>
    public int MAPDUNGEONCONFKAZARI10 { get; private set; }
    /// <summary>
    /// 飾り地形10の1部屋あたり（平均）
    /// </summary>
    public int MAPDUNGEONCONFKZ10ROOMAVE { get; private set; }
    /// <summary>
    /// 飾り地形10の1カ所あたり（平均）
    /// </summary>
    public int MAPDUNGEONCONFKZ10ONEROOMAVE { get; private set; }
    /// <summary>
    /// 飾り地形10のグループ化
    /// </summary>
    public int MAPDUNGEONCONFKZ10GROUP { get; private set; }
    /// <summary>
    /// ボス階層
    /// </summary>
    public int MAPDUNGEONCONFBOSSNUMBER { get; private set; }
    /// <summary>
    /// 報酬NPC配置タグ（効果.画像配置）
    /// </summary>
    public int MAPDUNGEONCONFREWARDTYPE { get; private set; }
    /// <summary>
    /// 報酬NPC配置タグ（効果.画像配置）
    /// </summary>
    public int MAPDUNGEONCONFREWARDNPC { get; private set; }
    /// <summary>
    /// ボスへの道NPC配置タグ（効果.画像配置）
    /// </summary>
    public int MAPDUNGEONCONFTOBOSSNPC { get; private set; }
    /// <summary>
    /// 飾りNPC配置タグ１（効果.画像配置）
    /// </summary>
    public int MAPDUNGEONCONFOTHERNPC1 { get; private set; }
    /// <summary>
    /// 飾りNPC配置平均数１
    /// </summary>
    public int MAPDUNGEONCONFOTHERNPC1AVE { get; private set; }
    /// <summary>
    /// 飾りNPC配置タグ２（効果.画像配置）
    /// </summary>
    public int MAPDUNGEONCONFOTHERNPC2 { get; private set; }
    /// <summary>
    /// 飾りNPC配置平均数２
    /// </summary>
    public int MAPDUNGEONCONFOTHERNPC2AVE { get; private set; }
    /// <summary>
    /// 飾りNPC配置タグ３（効果.画像配置）
    /// </summary>
    public int MAPDUNGEONCONFOTHERNPC3 { get; private set; }
    /// <summary>
    /// 飾りNPC配置平均数３
    /// </summary>
    public int MAPDUNGEONCONFOTHERNPC3AVE { get; private set; }
    /// <summary>
    /// 飾りNPC配置タグ４（効果.画像配置）
    /// </summary>
    public int MAPDUNGEONCONFOTHERNPC4 { get; private set; }
    /// <summary>
    /// 飾りNPC配置平均数４
    /// </summary>
    public int MAPDUNGEONCONFOTHERNPC4AVE { get; private set; }
    /// <summary>
    /// 飾りNPC配置タグ５（効果.画像配置）
    /// </summary>
    public int MAPDUNGEONCONFOTHERNPC5 { get; private set; }
    /// <summary>
    /// 飾りNPC配置平均数５
    /// </summary>
    public int MAPDUNGEONCONFOTHERNPC5AVE { get; private set; }
    /// <summary>
    /// 飾りNPC配置タグ６（効果.画像配置）
    /// </summary>
    public int MAPDUNGEONCONFOTHERNPC6 { get; private set; }
    /// <summary>
    /// 飾りNPC配置平均数６
    /// </summary>
    public int MAPDUNGEONCONFOTHERNPC6AVE { get; private set; }
    /// <summary>
    /// 飾りNPC配置タグ７（効果.画像配置）
    /// </summary>
    public int MAPDUNGEONCONFOTHERNPC7 { get; private set; }
    /// <summary>
    /// 飾りNPC配置平均数７
    /// </summary>
    public int MAPDUNGEONCONFOTHERNPC7AVE { get; private set; }
    /// <summary>
    /// 飾りNPC配置タグ８（効果.画像配置）
    /// </summary>
    public int MAPDUNGEONCONFOTHERNPC8 { get; private set; }
    /// <summary>
    /// 飾りNPC配置平均数８
    /// </summary>
    public int MAPDUNGEONCONFOTHERNPC8AVE { get; private set; }
    /// <summary>
    /// BGM（ダンジョンから外に出た場合）
    /// </summary>
    public int MAPDUNGEONCONFOUTBGM { get; private set; }
    /// <summary>
    /// パレットアニメーションID（beanidx2007）
    /// </summary>
    public int MAPDUNGEONCONFPALET { get; private set; }
    /// <summary>
    /// 仕様過度で未使用
    /// </summary>
    public int MAPDUNGEONCONFHIDE { get; private set; }
   
    /// <summary>
    /// A const, so it is fixed at compile time and built into any assembly that references it.
    /// GetTypeId returns this same number for every instance.
    /// </summary>
    public const int __ID__ = -2126949046;
    /// <summary>
    /// Returns the same constant for every DungeonConfig, whatever its property values.
    /// </summary>
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// Receives the loaded tables but does nothing with them. Every property stays a plain int or
    /// string and none is replaced by a reference to a row elsewhere, so IDs such as
    /// MAPDUNGEONCONFENCOUNTID stay numeric and callers must look them up themselves.
    /// </summary>
    public void Resolve(Dictionary<string, object> _tables)
    {
    }

    /// <summary>
    /// Empty, so the translator delegate is never invoked and the three floor-name strings keep the
    /// text read from the buffer.
    /// </summary>
    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// Builds a debug string by concatenation, listing each property as NAME:value in the same
    /// order the constructor reads them, which makes it easy to compare with the record's byte
    /// order.
    /// </summary>
    public override string ToString()
    {
        // Every pair, the last included, is followed by a comma before the closing brace, so the
        // output looks like "{ MAPDUNGEONCONFFLOORNAME:...,MAPDUNGEONCONFHIDE:0,}" and is not
        // JSON. A null name string concatenates as empty text and gives
        // "MAPDUNGEONCONFFLOORNAME:," rather than throwing.
        return "{ "
        + "MAPDUNGEONCONFFLOORNAME:" + MAPDUNGEONCONFFLOORNAME + ","
        + "MAPDUNGEONCONFFLOORNAMEMIDDLE:" + MAPDUNGEONCONFFLOORNAMEMIDDLE + ","
        + "MAPDUNGEONCONFFLOORNAMETAIL:" + MAPDUNGEONCONFFLOORNAMETAIL + ","
        + "MAPDUNGEONCONFID:" + MAPDUNGEONCONFID + ","
        + "MAPDUNGEONCONFMAKEACCEPT:" + MAPDUNGEONCONFMAKEACCEPT + ","
        + "MAPDUNGEONCONFCHECKTIMEID:" + MAPDUNGEONCONFCHECKTIMEID + ","
        + "MAPDUNGEONCONFDELETEACCEPT:" + MAPDUNGEONCONFDELETEACCEPT + ","
        + "MAPDUNGEONCONFEXPIRE:" + MAPDUNGEONCONFEXPIRE + ","
        + "MAPDUNGEONCONFMAPID:" + MAPDUNGEONCONFMAPID + ","
        + "MAPDUNGEONCONFFLOOR:" + MAPDUNGEONCONFFLOOR + ","
        + "MAPDUNGEONCONFXFROM:" + MAPDUNGEONCONFXFROM + ","
        + "MAPDUNGEONCONFYFROM:" + MAPDUNGEONCONFYFROM + ","
        + "MAPDUNGEONCONFXTO:" + MAPDUNGEONCONFXTO + ","
        + "MAPDUNGEONCONFYTO:" + MAPDUNGEONCONFYTO + ","
        + "MAPDUNGEONCONFEXITMAPID:" + MAPDUNGEONCONFEXITMAPID + ","
        + "MAPDUNGEONCONFEXITFLOOR:" + MAPDUNGEONCONFEXITFLOOR + ","
        + "MAPDUNGEONCONFEXITXFROM:" + MAPDUNGEONCONFEXITXFROM + ","
        + "MAPDUNGEONCONFEXITYFROM:" + MAPDUNGEONCONFEXITYFROM + ","
        + "MAPDUNGEONCONFEXITXTO:" + MAPDUNGEONCONFEXITXTO + ","
        + "MAPDUNGEONCONFEXITYTO:" + MAPDUNGEONCONFEXITYTO + ","
        + "MAPDUNGEONCONFMAKENUM:" + MAPDUNGEONCONFMAKENUM + ","
        + "MAPDUNGEONCONFSTAIRTYPE:" + MAPDUNGEONCONFSTAIRTYPE + ","
        + "MAPDUNGEONCONFBASETILE:" + MAPDUNGEONCONFBASETILE + ","
        + "MAPDUNGEONCONFOTHERTILE:" + MAPDUNGEONCONFOTHERTILE + ","
        + "MAPDUNGEONCONFOTHEROBJ:" + MAPDUNGEONCONFOTHEROBJ + ","
        + "MAPDUNGEONCONFBASEWALLHORIZONTAL:" + MAPDUNGEONCONFBASEWALLHORIZONTAL + ","
        + "MAPDUNGEONCONFBASEWALLHORIZONTALUPTURN:" + MAPDUNGEONCONFBASEWALLHORIZONTALUPTURN + ","
        + "MAPDUNGEONCONFBASEWALLVERTICAL:" + MAPDUNGEONCONFBASEWALLVERTICAL + ","
        + "MAPDUNGEONCONFBASEWALLVERTICALUPTURN:" + MAPDUNGEONCONFBASEWALLVERTICALUPTURN + ","
        + "MAPDUNGEONCONFBASEWALLCROSS:" + MAPDUNGEONCONFBASEWALLCROSS + ","
        + "MAPDUNGEONCONFIMGENTRANCEOUT:" + MAPDUNGEONCONFIMGENTRANCEOUT + ","
        + "MAPDUNGEONCONFIMGENTRANCEIN:" + MAPDUNGEONCONFIMGENTRANCEIN + ","
        + "MAPDUNGEONCONFIMGEXITOUT:" + MAPDUNGEONCONFIMGEXITOUT + ","
        + "MAPDUNGEONCONFIMGEXITIN:" + MAPDUNGEONCONFIMGEXITIN + ","
        + "MAPDUNGEONCONFIMGSTAIRSUP:" + MAPDUNGEONCONFIMGSTAIRSUP + ","
        + "MAPDUNGEONCONFIMGSTAIRSDOWN:" + MAPDUNGEONCONFIMGSTAIRSDOWN + ","
        + "MAPDUNGEONCONFIMGDOORHORIZONTAL:" + MAPDUNGEONCONFIMGDOORHORIZONTAL + ","
        + "MAPDUNGEONCONFIMGDOORVERTICAL:" + MAPDUNGEONCONFIMGDOORVERTICAL + ","
        + "MAPDUNGEONCONFDSPFLOORNUMBER:" + MAPDUNGEONCONFDSPFLOORNUMBER + ","
        + "MAPDUNGEONCONFFLOORNUMFROM:" + MAPDUNGEONCONFFLOORNUMFROM + ","
        + "MAPDUNGEONCONFFLOORNUMTO:" + MAPDUNGEONCONFFLOORNUMTO + ","
        + "MAPDUNGEONCONFFLOORXSIZFROM:" + MAPDUNGEONCONFFLOORXSIZFROM + ","
        + "MAPDUNGEONCONFFLOORXSIZTO:" + MAPDUNGEONCONFFLOORXSIZTO + ","
        + "MAPDUNGEONCONFFLOORYSIZFROM:" + MAPDUNGEONCONFFLOORYSIZFROM + ","
        + "MAPDUNGEONCONFFLOORYSIZTO:" + MAPDUNGEONCONFFLOORYSIZTO + ","
        + "MAPDUNGEONCONFROOMSIZXMIN:" + MAPDUNGEONCONFROOMSIZXMIN + ","
        + "MAPDUNGEONCONFROOMSIZXMAX:" + MAPDUNGEONCONFROOMSIZXMAX + ","
        + "MAPDUNGEONCONFROOMSIZYMIN:" + MAPDUNGEONCONFROOMSIZYMIN + ","
        + "MAPDUNGEONCONFROOMSIZYMAX:" + MAPDUNGEONCONFROOMSIZYMAX + ","
        + "MAPDUNGEONCONFENCOUNTID:" + MAPDUNGEONCONFENCOUNTID + ","
        + "MAPDUNGEONCONFENEMYLVFROM:" + MAPDUNGEONCONFENEMYLVFROM + ","
        + "MAPDUNGEONCONFENEMYLVTO:" + MAPDUNGEONCONFENEMYLVTO + ","
        + "MAPDUNGEONCONFENEMYLVEXPONENT:" + MAPDUNGEONCONFENEMYLVEXPONENT + ","
        + "MAPDUNGEONCONFENCOUNTPROBABILITY:" + MAPDUNGEONCONFENCOUNTPROBABILITY + ","
        + "MAPDUNGEONCONFTREASUREBOXNUM:" + MAPDUNGEONCONFTREASUREBOXNUM + ","
        + "MAPDUNGEONCONFBGM:" + MAPDUNGEONCONFBGM + ","
        + "MAPDUNGEONCONFSHAVE:" + MAPDUNGEONCONFSHAVE + ","
        + "MAPDUNGEONCONFKAZARI1:" + MAPDUNGEONCONFKAZARI1 + ","
        + "MAPDUNGEONCONFKZ1ROOMAVE:" + MAPDUNGEONCONFKZ1ROOMAVE + ","
        + "MAPDUNGEONCONFKZ1ONEROOMAVE:" + MAPDUNGEONCONFKZ1ONEROOMAVE + ","
        + "MAPDUNGEONCONFKZ1GROUP:" + MAPDUNGEONCONFKZ1GROUP + ","
        + "MAPDUNGEONCONFKAZARI2:" + MAPDUNGEONCONFKAZARI2 + ","
        + "MAPDUNGEONCONFKZ2ROOMAVE:" + MAPDUNGEONCONFKZ2ROOMAVE + ","
        + "MAPDUNGEONCONFKZ2ONEROOMAVE:" + MAPDUNGEONCONFKZ2ONEROOMAVE + ","
        + "MAPDUNGEONCONFKZ2GROUP:" + MAPDUNGEONCONFKZ2GROUP + ","
        + "MAPDUNGEONCONFKAZARI3:" + MAPDUNGEONCONFKAZARI3 + ","
        + "MAPDUNGEONCONFKZ3ROOMAVE:" + MAPDUNGEONCONFKZ3ROOMAVE + ","
        + "MAPDUNGEONCONFKZ3ONEROOMAVE:" + MAPDUNGEONCONFKZ3ONEROOMAVE + ","
        + "MAPDUNGEONCONFKZ3GROUP:" + MAPDUNGEONCONFKZ3GROUP + ","
        + "MAPDUNGEONCONFKAZARI4:" + MAPDUNGEONCONFKAZARI4 + ","
        + "MAPDUNGEONCONFKZ4ROOMAVE:" + MAPDUNGEONCONFKZ4ROOMAVE + ","
        + "MAPDUNGEONCONFKZ4ONEROOMAVE:" + MAPDUNGEONCONFKZ4ONEROOMAVE + ","
        + "MAPDUNGEONCONFKZ4GROUP:" + MAPDUNGEONCONFKZ4GROUP + ","
        + "MAPDUNGEONCONFKAZARI5:" + MAPDUNGEONCONFKAZARI5 + ","
        + "MAPDUNGEONCONFKZ5ROOMAVE:" + MAPDUNGEONCONFKZ5ROOMAVE + ","
        + "MAPDUNGEONCONFKZ5ONEROOMAVE:" + MAPDUNGEONCONFKZ5ONEROOMAVE + ","
        + "MAPDUNGEONCONFKZ5GROUP:" + MAPDUNGEONCONFKZ5GROUP + ","
        + "MAPDUNGEONCONFKAZARI6:" + MAPDUNGEONCONFKAZARI6 + ","
        + "MAPDUNGEONCONFKZ6ROOMAVE:" + MAPDUNGEONCONFKZ6ROOMAVE + ","
        + "MAPDUNGEONCONFKZ6ONEROOMAVE:" + MAPDUNGEONCONFKZ6ONEROOMAVE + ","
        + "MAPDUNGEONCONFKZ6GROUP:" + MAPDUNGEONCONFKZ6GROUP + ","
        + "MAPDUNGEONCONFKAZARI7:" + MAPDUNGEONCONFKAZARI7 + ","
        + "MAPDUNGEONCONFKZ7ROOMAVE:" + MAPDUNGEONCONFKZ7ROOMAVE + ","
        + "MAPDUNGEONCONFKZ7ONEROOMAVE:" + MAPDUNGEONCONFKZ7ONEROOMAVE + ","
        + "MAPDUNGEONCONFKZ7GROUP:" + MAPDUNGEONCONFKZ7GROUP + ","
        + "MAPDUNGEONCONFKAZARI8:" + MAPDUNGEONCONFKAZARI8 + ","
        + "MAPDUNGEONCONFKZ8ROOMAVE:" + MAPDUNGEONCONFKZ8ROOMAVE + ","
        + "MAPDUNGEONCONFKZ8ONEROOMAVE:" + MAPDUNGEONCONFKZ8ONEROOMAVE + ","
        + "MAPDUNGEONCONFKZ8GROUP:" + MAPDUNGEONCONFKZ8GROUP + ","
        + "MAPDUNGEONCONFKAZARI9:" + MAPDUNGEONCONFKAZARI9 + ","
        + "MAPDUNGEONCONFKZ9ROOMAVE:" + MAPDUNGEONCONFKZ9ROOMAVE + ","
        + "MAPDUNGEONCONFKZ9ONEROOMAVE:" + MAPDUNGEONCONFKZ9ONEROOMAVE + ","
        + "MAPDUNGEONCONFKZ9GROUP:" + MAPDUNGEONCONFKZ9GROUP + ","
        + "MAPDUNGEONCONFKAZARI10:" + MAPDUNGEONCONFKAZARI10 + ","
        + "MAPDUNGEONCONFKZ10ROOMAVE:" + MAPDUNGEONCONFKZ10ROOMAVE + ","
        + "MAPDUNGEONCONFKZ10ONEROOMAVE:" + MAPDUNGEONCONFKZ10ONEROOMAVE + ","
        + "MAPDUNGEONCONFKZ10GROUP:" + MAPDUNGEONCONFKZ10GROUP + ","
        + "MAPDUNGEONCONFBOSSNUMBER:" + MAPDUNGEONCONFBOSSNUMBER + ","
        + "MAPDUNGEONCONFREWARDTYPE:" + MAPDUNGEONCONFREWARDTYPE + ","
        + "MAPDUNGEONCONFREWARDNPC:" + MAPDUNGEONCONFREWARDNPC + ","
        + "MAPDUNGEONCONFTOBOSSNPC:" + MAPDUNGEONCONFTOBOSSNPC + ","
        + "MAPDUNGEONCONFOTHERNPC1:" + MAPDUNGEONCONFOTHERNPC1 + ","
        + "MAPDUNGEONCONFOTHERNPC1AVE:" + MAPDUNGEONCONFOTHERNPC1AVE + ","
        + "MAPDUNGEONCONFOTHERNPC2:" + MAPDUNGEONCONFOTHERNPC2 + ","
        + "MAPDUNGEONCONFOTHERNPC2AVE:" + MAPDUNGEONCONFOTHERNPC2AVE + ","
        + "MAPDUNGEONCONFOTHERNPC3:" + MAPDUNGEONCONFOTHERNPC3 + ","
        + "MAPDUNGEONCONFOTHERNPC3AVE:" + MAPDUNGEONCONFOTHERNPC3AVE + ","
        + "MAPDUNGEONCONFOTHERNPC4:" + MAPDUNGEONCONFOTHERNPC4 + ","
        + "MAPDUNGEONCONFOTHERNPC4AVE:" + MAPDUNGEONCONFOTHERNPC4AVE + ","
        + "MAPDUNGEONCONFOTHERNPC5:" + MAPDUNGEONCONFOTHERNPC5 + ","
        + "MAPDUNGEONCONFOTHERNPC5AVE:" + MAPDUNGEONCONFOTHERNPC5AVE + ","
        + "MAPDUNGEONCONFOTHERNPC6:" + MAPDUNGEONCONFOTHERNPC6 + ","
        + "MAPDUNGEONCONFOTHERNPC6AVE:" + MAPDUNGEONCONFOTHERNPC6AVE + ","
        + "MAPDUNGEONCONFOTHERNPC7:" + MAPDUNGEONCONFOTHERNPC7 + ","
        + "MAPDUNGEONCONFOTHERNPC7AVE:" + MAPDUNGEONCONFOTHERNPC7AVE + ","
        + "MAPDUNGEONCONFOTHERNPC8:" + MAPDUNGEONCONFOTHERNPC8 + ","
        + "MAPDUNGEONCONFOTHERNPC8AVE:" + MAPDUNGEONCONFOTHERNPC8AVE + ","
        + "MAPDUNGEONCONFOUTBGM:" + MAPDUNGEONCONFOUTBGM + ","
        + "MAPDUNGEONCONFPALET:" + MAPDUNGEONCONFPALET + ","
        + "MAPDUNGEONCONFHIDE:" + MAPDUNGEONCONFHIDE + ","
        + "}";
    }
}
}
