/*
 * Holds one map's cell grids and builds a walkability grid from them. LoadFromFile reads a binary
 * file containing a 4-byte type, 8 skipped bytes, and a 4-byte width and height. Then come rows of
 * cells, each a 2-byte tile, 4-byte object and 2-byte event value; the square type adds animation
 * entries and optional minimap colours. CreateMap and SaveMap write files in the same layout of a
 * 20-byte header plus 8 bytes per cell, so SaveMap can seek straight to a cell. The walkability
 * loaders fill hitData, which IsWalkable reads, and ReadAreaData copies a rectangle into fixed
 * buffers. File work and walkability fills run under one static lock, and LoadFromFileAsync runs
 * loads off the main thread.
 */
using cfg;
using cfg.Map;
using System;
using System.Collections.Generic;
using System.IO;
using UniRx;
using UnityEngine;

// 底层数据管理
[Serializable]
public class MapData
{
    public const ushort MAP_READ_FLAG = 0x8000;
    public const ushort MAP_SEE_FLAG = 0x4000;
    public EMapDatType type;
    public int width { get; private set; }
    public int height { get; private set; }
    public Vector2Int size { get; private set; }

    /// <summary>
    /// Indexed [x, y] and filled row by row, so the file holds each row of width cells in turn.
    /// </summary>
    public ushort[,] tileData { get; private set; }

    public uint[,] objectData { get; private set; }

    public ushort[,] eventData { get; private set; }

    public Color[,] miniMapColors { get; private set; }

    /// <summary>
    /// Walkability per cell: IsWalkable treats 0 as blocked and any other value as walkable; the
    /// loaders write 0, 1 or 2.
    /// </summary>
    public byte[,] hitData { get; private set; }

    public bool isLoaded { get; private set; }

    public bool fullWalkableDataIsLoaded { get; private set; }

    /// <summary>
    /// Fixed 900-entry buffers refilled by ReadAreaData, so the area read must fit within 900
    /// cells, e.g. 30 by 30.
    /// </summary>
    public ushort[] checktiles { get; private set; } = new ushort[900];
    public ushort[] checkobjs { get; private set; } = new ushort[900];
    public ushort[] checkevents { get; private set; } = new ushort[900];

    /// <summary>
    /// Map IDs that CreateMap has already handled in this instance; the first call for an ID always
    /// rebuilds the file.
    /// </summary>
    private Dictionary<int, bool> dicHaveUsed = new Dictionary<int, bool>();

    /// <summary>
    /// Returns false when the file is missing and there is no map ID, or when the file has an
    /// unknown type. The maze and missing-file paths pass the current width and height to
    /// CreateMap, and these are set only by InitMazeMapData or an earlier load. Those paths mark
    /// the map as loaded without reading grids from disk.
    /// </summary>
    public bool LoadFromFile(bool mazeMap, string filePath, int mapid = 0, int floor = 0, long ver = 0)
    {
        //inii地图数据结构，特异化处理
        if (mazeMap == true)
        {
            isLoaded = true;
            CreateMap(mapid, floor, width, height);
            UnityEngine.Debug.Log("创建地图：filePath=" + filePath);
            type = EMapDatType.AMAP_FLAG;
            return true;
        }


        if (!File.Exists(filePath))
        {
            if (mapid > 0)
            {
                isLoaded = true;
                CreateMap(mapid, floor, width, height);
                UnityEngine.Debug.Log("创建地图：filePath=" + filePath);
                type = EMapDatType.AMAP_FLAG;
                return true;
            }

            UnityEngine.Debug.LogError($"加载地图：未找到地图 {filePath}");
            return false;
        }

        //是不是一个迷宫类型的地图
        if (mapid > 0)
        {
            // With a map ID, the file header is compared with the current size; a mismatch or a
            // wrong type rebuilds the file through CreateMap instead of reading it.
            if (CheckMazeMapReload(filePath) == false)
            {
                isLoaded = true;
                CreateMap(mapid, floor, width, height);
                type = EMapDatType.AMAP_FLAG;
                UnityEngine.Debug.LogError(string.Format("副本地图版本号：{0}", ver));
                return true;
            }
        }

        //数据类型
        lock (lockObj)
        {
            // Both flags are cleared first, so readers see the map as not loaded while the arrays
            // are being replaced.
            fullWalkableDataIsLoaded = false;
            isLoaded = false;

            FileStream filStream = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.Read);
            BinaryReader tBin = new BinaryReader(filStream);


            int v = tBin.ReadInt32();
            type = (EMapDatType)v;

            if (type != EMapDatType.AMAP_FLAG && type != EMapDatType.BMAP_FLAG)
            {
                UnityEngine.Debug.LogError($"{filePath}不是新的地图dat文件");
                filStream.Dispose();
                tBin.Dispose();
                return false;
            }

            tBin.ReadBytes(8);

            width = tBin.ReadInt32();
            height = tBin.ReadInt32();
            size = new Vector2Int(width, height);

            tileData = new ushort[width, height];
            hitData = new byte[width, height];
            objectData = new uint[width, height];
            eventData = new ushort[width, height];

            for (int i = 0; i < height; i++)
            {

                for (int j = 0; j < width; j++)
                {
                    tileData[j, i] = tBin.ReadUInt16();
                    objectData[j, i] = tBin.ReadUInt32();
                    eventData[j, i] = tBin.ReadUInt16();
                }
            }

            //如果是新地图数据结构
            if (type == EMapDatType.BMAP_FLAG)
            {
                // Square maps append a count, then for each entry a 4-byte animation ID and two
                // 2-byte offsets, read in that order.
                int count = tBin.ReadInt32();
                listBuildingAnimInfo = new List<BuildingAnimInfo>(count);
                for (int i = 0; i < count; i++)
                {
                    listBuildingAnimInfo.Add(new BuildingAnimInfo() { animId = tBin.ReadUInt32(), offsetX = tBin.ReadInt16(), offsetY = tBin.ReadInt16() });
                }
                miniMapColors = new Color[width, height];
                // A boolean says whether an RGB byte triple per cell follows; without it, every
                // colour stays at the default Color value.
                var hasMiniColor = tBin.ReadBoolean();
                if (hasMiniColor)
                {
                    for (int i = 0; i < height; i++)
                    {
                        for (int j = 0; j < width; j++)
                        {
                            miniMapColors[j, i] = new Color(tBin.ReadByte() / 255.0f, tBin.ReadByte() / 255.0f, tBin.ReadByte() / 255.0f, 1);
                        }
                    }
                }
            }

            filStream.Dispose();
            tBin.Dispose();

            isLoaded = true;
            return true;
        }
    }

    private List<BuildingAnimInfo> listBuildingAnimInfo;
    /// <summary>
    /// Animation IDs start at 100000, so objId 100003 maps to entry 3; IDs outside the list return
    /// BuildingAnimInfo.Default.
    /// </summary>
    public BuildingAnimInfo GetBuildingAnimInfo(uint objId)
    {
        //因为动画编号注册从10w开始 id从0开始
        var index = (int)objId - 100000;
        if (index >= 0 &&  index < listBuildingAnimInfo.Count)
        {
            return listBuildingAnimInfo[index];
        }
        return BuildingAnimInfo.Default;
    }
    //检查迷宫地图数据是否需要重新加载,副本迷宫特用
    private bool CheckMazeMapReload(string fileName)
    {
        // Returns true only when the header has a known type and a width and height equal to the
        // ones held now; it reads the same offsets as LoadFromFile without loading the grid.
        FileStream filStream = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
        int len = 4;
        var buf = new byte[len];
        filStream.Read(buf, 0, len);

        EMapDatType mapType = (EMapDatType)BitConverter.ToInt32(buf);
        if (mapType != EMapDatType.AMAP_FLAG && mapType != EMapDatType.BMAP_FLAG)
        {
            Debug.LogError("加载地图：地图不对");
            filStream.Close();
            return false;
        }

        // Skips the 8 bytes after the type to reach the width at offset 12 and the height at
        // offset 16.
        filStream.Seek(8, SeekOrigin.Current);
        filStream.Read(buf, 0, len);
        if (width != BitConverter.ToInt32(buf, 0))
        {
            filStream.Close();
            return false;
        }

        filStream.Read(buf, 0, len);
        if (height != BitConverter.ToInt32(buf, 0))
        {
            filStream.Close();
            return false;
        }

        filStream.Close();

        return true;
    }



    //异步加载地图数据
    public void LoadFromFileAsync(int mapid, int floor, bool mazeMap, string fileName, Action<bool> onComplete, long ver)
    {
        // Observable.Start runs the load off the main thread; the result, or false after a logged
        // exception, reaches onComplete on the main thread.
        Observable.Start(() =>
             {
                 return LoadFromFile(mazeMap, fileName, mapid, floor, ver);
             }).
             ObserveOnMainThread().Subscribe((bool result) =>
             {
                 onComplete?.Invoke(result);
             },
             (ex) =>
             {
                 Debug.LogException(ex);
                 onComplete?.Invoke(false);

             });
    }

    //初始化副本地图数据
    public void InitMazeMapData(int maxx, int maxy)
    {
        // Sets the size and allocates empty grids; the maze path of LoadFromFile then passes this
        // size to CreateMap.
        this.width = maxx;
        this.height = maxy;
        this.size = new Vector2Int(width, height);
        this.tileData = new ushort[width, height];
        this.objectData = new uint[width, height];
        this.eventData = new ushort[width, height];
        this.hitData = new byte[width, height];
    }
    //创建副本数据.地图数据
    public void CreateMap(int mapid, int floor, int maxx, int maxy)
    {
        lock (lockObj)
        {
            // Ensures that a file of maxx by maxy blank cells exists for this map and floor; an
            // existing file is kept only if this instance has seen the map ID before and the size
            // checks below pass.
            bool createFlag = false;
            string fileName = MapManager.GetMapFileNameByFloor(mapid, PlayerDataHolder.serverNumber, floor);

            if (File.Exists(fileName))
            {
                if (dicHaveUsed.ContainsKey(mapid))
                {
                    using var fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                    var buffer = new byte[4];
                    fs.Seek(12, SeekOrigin.Begin);
                    fs.Read(buffer);
                    var oldMaxX = BitConverter.ToInt32(buffer);
                    fs.Read(buffer);
                    var oldMaxY = BitConverter.ToInt32(buffer);
                    // Rebuild when the stored size differs, or when the length is not a 20-byte
                    // header plus 8 bytes per cell; e.g. 10 by 10 needs 820 bytes.
                    if (oldMaxX != maxx || oldMaxY != maxy)
                    {
                        createFlag = true;
                    }
                    //计算地图大小是否正确
                    else if (oldMaxX * oldMaxY * 8 + 8 + 12 != fs.Length)
                    {
                        createFlag = true;
                    }
                }
                else
                {
                    dicHaveUsed.Add(mapid, true);
                    createFlag = true;
                }
                if (createFlag)
                {
                    File.Delete(fileName);
                }
            }
            else
            {
                createFlag = true;
            }



            if (createFlag)
            {
                // The folder is MAP_PATH/mapid, plus a server-number subfolder when mapid is
                // nonzero.
                string path = Path.Combine(GlobalDefine.MAP_PATH, mapid.ToString());
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                if (mapid != 0)
                {
                    path = Path.Combine(path, PlayerDataHolder.serverNumber.ToString());
                    if (!Directory.Exists(path))
                    {
                        Directory.CreateDirectory(path);
                    }
                }

                using var fs = File.Create(fileName);

                // The header is the integer 1 as the type, 8 zero bytes left by the seek, then
                // maxx and maxy.
                var buf = BitConverter.GetBytes(1);//必须是vector1
                fs.Write(buf, 0, buf.Length);
                fs.Seek(8, SeekOrigin.Current);//跳过2个uint32

                buf = BitConverter.GetBytes(maxx);
                fs.Write(buf, 0, buf.Length);
                buf = BitConverter.GetBytes(maxy);
                fs.Write(buf, 0, buf.Length);
                // Each cell is 8 zero bytes, so the x-then-y loop order does not matter.
                buf = new byte[8];
                for (int x = 0; x < maxx; x++)
                {
                    for (int y = 0; y < maxy; y++)
                    {
                        fs.Write(buf, 0, buf.Length);
                    }
                }
            }
        }
    }



    //保存部分地图数据
    public void SaveMap(int id, int floor, int x1, int y1, int x2, int y2)
    {
        lock (lockObj)
        {
            // Does nothing when the file is missing, so CreateMap or a load must have produced it
            // first.
            string fileName = MapManager.GetMapFileNameByFloor(id, PlayerDataHolder.serverNumber, floor);
            if (!File.Exists(fileName))
            {
                return;
            }

            using var fs = new FileStream(fileName, FileMode.Open, FileAccess.Write, FileShare.Write);
            var writer = new BinaryWriter(fs);

            // Each row span starts at 20 + (h*width + x1)*8; e.g. width 100, h 3 and x1 5 give
            // offset 2460. Columns x1..x2-1 are written.
            for (int h = y1; h < y2; h++)
            {
                fs.Seek(20 + (h * width + x1) * 8, SeekOrigin.Begin);
                for (int j = x1; j < x2; j++)
                {
                    // Writes 2, 4 and 2 bytes per cell, matching the 8-byte cell read by
                    // LoadFromFile.
                    writer.Write(tileData[j, h]);
                    writer.Write(objectData[j, h]);
                    writer.Write(eventData[j, h]);
                }
            }

            fs.Flush();
            fs.Dispose();
            writer.Dispose();
        }
    }

    //加载部分可行走数据
    public void LoadPartialWalkableData(Vector2Int location, Vector2Int range)
    {
        // Both ends are inclusive and clamped later; e.g. location (50, 40) and range (10, 8)
        // cover x 40..60 and y 32..48.
        int sx = location.x - range.x;
        int sy = location.y - range.y;
        int ex = location.x + range.x;
        int ey = location.y + range.y;


        LoadWalkableData(sx, sy, ex, ey);
    }

    //加载完整可行走数据
    public void LoadFullWalkableData()
    {
        // The end coordinates are inclusive, so width-1 and height-1 cover the whole grid.
        LoadWalkableData(0, 0, width - 1, height - 1);
        fullWalkableDataIsLoaded = true;
    }

    //加载指定区域可行走数据
    public void LoadWalkableData(int startX, int startY, int endX, int endY)
    {
        lock (lockObj)
        {
            // Clamps to the grid with inclusive end bounds before choosing the square or diamond
            // rule.
            if (startX < 0) startX = 0;
            if (startY < 0) startY = 0;
            if (endX >= width) endX = width - 1;
            if (endY >= height) endY = height - 1;

            if (type == EMapDatType.BMAP_FLAG)
            {
                loadSquareMapWalkAble(startX, startY, endX, endY);
                return;
            }

            loadDiamondMapWalkAble(startX, startY, endX, endY);
        }
    }

    private void loadSquareMapWalkAble(int startX, int startY, int endX, int endY)
    {
        for (int y = startY; y <= endY; y++)
        {
            for (int x = startX; x <= endX; x++)
            {
                //高8位等于193，表示不可以走
                if (eventData[x, y] >> 8 != 193)
                {
                    // A cell whose event value has a high byte of 193 (e.g. 0xC105) gets 0, which
                    // IsWalkable reports as blocked; all other cells get 2.
                    hitData[x, y] = 2;
                    continue;
                }

                hitData[x, y] = 0;
            }
        }
    }

    private void loadDiamondMapWalkAble(int startX, int startY, int endX, int endY)
    {
        for (int y = startY; y <= endY; y++)
        {
            for (int x = startX; x <= endX; x++)
            {
                // In the first pass, the tile layer sets 1 when its hit type is 1 and 0 otherwise,
                // but cells already at 2 from an earlier load keep 2; an empty tile gives 0.
                uint spId = MapManager.GetTileNoTbl(tileData[x, y]);
                if (spId == 0)
                {
                    hitData[x, y] = 0;
                    continue;
                }
                int hitType = 2;
                StaticPicInfo picInfo = ExternalAbManager.GetStaticPicInfo(spId);
                if (picInfo.IsValid)
                {
                    // Only the last two digits count, so 101 gives 1. Missing picture info falls
                    // back to the map info config, and then to 2 with a logged error.
                    hitType = picInfo.hit % 100;
                }
                else
                {
                    MapInfoConfig ti = Manager<ConfigManager>.Instance.GetTbMapInfoConfig().GetOrDefault((int)spId);
                    if (ti != null)
                    {
                        hitType = ti.Hit;
                    }
                    else
                        Debug.LogError($"地块=({x}x{y}){spId} 未找着,请联系客服");
                }
                if (hitData[x, y] != 2)
                {
                    hitData[x, y] = (byte)(hitType == 1 ? 1 : 0);
                }
            }
        }

        for (int y = startY; y <= endY; y++)
        {
            for (int x = startX; x <= endX; x++)
            {
                // In the second pass, objects use the low 16 bits of objectData, and an empty cell
                // turns 1 into 2.
                uint spId = MapManager.GetTileNoTbl((ushort)objectData[x, y]);
                if (spId == 0)
                {
                    if (hitData[x, y] == 1)
                    {
                        hitData[x, y] = 2;
                    }

                    continue;
                }
                StaticPicInfo ti = ExternalAbManager.GetStaticPicInfo(spId);
                int hitType = ti.hit % 100;
                // An object covers atarix columns to the right and atariy rows upward (decreasing
                // y), clipped at 0 and width. Hit 0 clears covered cells to 0, hit 1 turns 1 into
                // 2, hit 2 sets 2, and other values log an error.
                if (hitType == 0)
                {
                    for (int i = y; i > y - ti.atariy && i >= 0; i--)
                    {
                        for (int j = x; j < ti.atarix + x && j < width; j++)
                        {
                            hitData[j, i] = 0;
                        }
                    }
                }
                else if (hitType == 1)
                {
                    for (int i = y; i > y - ti.atariy && i >= 0; i--)
                    {
                        for (int j = x; j < ti.atarix + x && j < width; j++)
                        {
                            if (hitData[j, i] == 1)
                            {
                                hitData[j, i] = 2;
                            }
                        }
                    }
                }
                else if (hitType == 2)
                {
                    for (int i = y; i > y - ti.atariy && i >= 0; i--)
                    {
                        for (int j = x; j < ti.atarix + x && j < width; j++)
                        {
                            hitData[j, i] = 2;
                        }
                    }
                }
                else
                {
                    Debug.LogError($"建筑物={spId} 未找着,请联系客服");
                }
            }
        }
    }

    //读取区域数据
    public void ReadAreaData(int x1, int y1, int x2, int y2)
    {
        int index = 0;

        Array.Clear(checktiles, 0, checktiles.Length);
        Array.Clear(checkobjs, 0, checkobjs.Length);
        Array.Clear(checkevents, 0, checkevents.Length);

        // The end bounds here are exclusive, unlike in LoadWalkableData.
        if (x1 < 0)
            x1 = 0;
        if (y1 < 0)
            y1 = 0;
        if (x2 > width)
            x2 = width;
        if (y2 > height)
            y2 = height;
        for (int h = y1; h < y2; h++)
        {
            for (int j = x1; j < x2; j++)
            {
                // Cells are packed row by row from index 0; objects keep their low 16 bits and
                // events their low 12 bits.
                checktiles[index] = tileData[j, h];
                checkobjs[index] = (ushort)objectData[j, h];
                checkevents[index++] = (ushort)(eventData[j, h] & 0xFFF);
            }
        }
    }

    //检查坐标是否可行走
    public bool IsWalkable(Vector2Int location)
    {
        try
        {
            // Negative coordinates are not checked here; the resulting index exception is caught
            // and reported as not walkable.
            if (location.x >= width || location.y >= height)
            {
                return false;
            }

            return hitData[location.x, location.y] != 0;
        }
        catch
        {
            return false;
        }
    }
    /// <summary>
    /// Static, so every MapData instance shares it and their file work and walkability fills run
    /// one at a time.
    /// </summary>
    private static object lockObj = new object();
}
