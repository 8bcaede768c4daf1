/*
 * Renders an isometric minimap of the area around the player into one of two textures, one for the
 * small map view and one for the large one. Map cells come from SetMapData. Ground tile and object
 * ids become palette colors through a table that InitAutoMapColor loads from auto.dat on a
 * background thread. GenerateMiniMap runs as a coroutine: it creates the textures once, waits
 * until map data is set, then calls DrawMiniMap, which cancels any earlier draw, works out the
 * colors on a worker thread and writes them into the texture after the await. Two helpers convert
 * between world cells and minimap pixel offsets using the same projection the drawing uses.
 */
using System;
using System.Collections;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using System.IO;
using Elravex;
using UniRx;

public class MiniMapGenerator
{
    /// <summary>
    /// The textures are created lazily by GenerateMiniMap, so they stay null until that coroutine
    /// has run once.
    /// </summary>
    private Texture2D m_MiniMapTextureToDraw = null;
    public Texture miniMapTextureToDraw => m_MiniMapTextureToDraw;
    private Texture2D m_LargeMiniMapTextureToDraw = null;
    public Texture largeMiniMapTextureToDraw => m_LargeMiniMapTextureToDraw;

    public const int MINI_MAP_DRAW_SIZE = 130;
    public const int LARGE_MAP_DRAW_SIZE = 100;
    private bool m_HasInitMiniMap = false;
    //自动格子数据
    private byte[] s_AutoMapColorTbl = null;     //auto.bmp小地图颜色索引表	
	/// <summary>
	/// Stays 0 until auto.dat is loaded, so until then every tile and object lookup fails the range
	/// check and falls back to palette entry 0xA8.
	/// </summary>
	private int m_AutoColorSize;

    private int s_mapWidth;
    private int s_mapHeight;

	private CancellationTokenSource cancellationTokenSource;

    private ushort[,] m_TileData;
    private uint[,] m_ObjectData;

	public void InitAutoMapColor()
	{
		var fileName = Path.Combine(GlobalDefine.MAP_PATH, "auto.dat");
        // Nothing waits for this load, so a draw that starts before the file is read renders
        // everything in the default color.
        Observable.Start(()=> {
        	ReadAutoMapColor(fileName);  
		}).Subscribe();
	}

	/// <summary>
	/// Returns false and leaves the table unset if the file is missing or its leading ushort
	/// version is not 2. Otherwise it skips three Int32 header values and keeps every remaining
	/// byte as the color index table.
	/// </summary>
	private bool ReadAutoMapColor(string filename)
	{
        var fileInfo = new FileInfo(filename);
		if(!fileInfo.Exists)
		{
			return false;
		}
		var binayR = new BinaryReader(fileInfo.OpenRead());
		int version = 2;                    
		ushort nowVersion = binayR.ReadUInt16(); // 地图文件的版本信息
		if (version != nowVersion)              // 检查文件版本
		{
			binayR.Close();
			return false;                  
		}
		binayR.ReadInt32();	//读3次版本信息
		binayR.ReadInt32();
		binayR.ReadInt32();
		//读入内存
		s_AutoMapColorTbl = binayR.ReadBytes((int)(binayR.BaseStream.Length - binayR.BaseStream.Position));
		m_AutoColorSize = s_AutoMapColorTbl.Length;
		binayR.Close();
		return true;
	}

    /// <summary>
    /// Must be started as a coroutine. It blocks on WaitUntil until SetMapData has supplied both
    /// the tile and object arrays.
    /// </summary>
    public IEnumerator GenerateMiniMap(MAP_MIN_TYPE mapSort)
	{
        if (!m_HasInitMiniMap)
        {
            m_MiniMapTextureToDraw = CreateTexture(MINI_MAP_DRAW_SIZE, MINI_MAP_DRAW_SIZE);
            m_LargeMiniMapTextureToDraw = CreateTexture(LARGE_MAP_DRAW_SIZE, LARGE_MAP_DRAW_SIZE);
            WorldMapPanel.largeMapMarkPostionScale = 1.5f;
            m_HasInitMiniMap = true;
        }

        yield return new WaitUntil(() => m_TileData != null && m_ObjectData != null);

        DrawMiniMap(mapSort);
    }

    private Texture2D CreateTexture(int width, int height)
    {
        // Each map cell becomes a diamond about 4 pixels wide and 2 high, so 130 cells give a
        // 520x260 texture and 100 cells give 400x200.
        return new Texture2D( (width) * 4, (height) * 2, TextureFormat.RGBA32, false );
    }


    // 取消当前的绘制任务
    public void CancelDrawing()
	{
		if (cancellationTokenSource != null)
		{
			// 取消正在进行的绘制任务
			cancellationTokenSource.Cancel();
			// 清理现有资源
			cancellationTokenSource.Dispose();
		}
		// Cleared even when it was already null, so the next DrawMiniMap always creates a fresh
		// source.
		cancellationTokenSource = null;
	}

	// 开始绘制小地图
	public async void DrawMiniMap(MAP_MIN_TYPE mapSort)
	{
        // 取消之前的绘制任务
        CancelDrawing();
        cancellationTokenSource = new CancellationTokenSource();

		// 开始新的绘制任务
        if (MAP_MIN_TYPE.MINI == mapSort)
		{
			await DrawMiniMapTextureAsync(m_MiniMapTextureToDraw, MINI_MAP_DRAW_SIZE, MINI_MAP_DRAW_SIZE, cancellationTokenSource.Token);
		}
		else if (mapSort == MAP_MIN_TYPE.LARGE)
		{
			await DrawMiniMapTextureAsync(m_LargeMiniMapTextureToDraw, LARGE_MAP_DRAW_SIZE, LARGE_MAP_DRAW_SIZE, cancellationTokenSource.Token);
		}
	}

    private MapData curMapData = null;

    /// <summary>
    /// The array's first dimension is taken as the map width (x) and the second as the height (y),
    /// matching the [x, y] indexing used when drawing.
    /// </summary>
    public void SetMapData(MapData mapData)
    {
        curMapData = mapData;
        m_TileData = mapData.tileData;
        m_ObjectData = mapData.objectData;        
        s_mapWidth = m_TileData.GetLength(0);
        s_mapHeight = m_TileData.GetLength(1);
    }

    public async Task DrawMiniMapTextureAsync(Texture2D texture, int width, int height, CancellationToken cancellationToken)
    {
        if (m_TileData == null || m_ObjectData == null) 
        {
            return;
        }

        int textureWidth = texture.width;
        int textureHeight = texture.height;

        // Centers the window on the player: with the player at (200,300) and a size of 130, half
        // is (65,65) and the window starts at cell (135,235).
        Vector2Int half = new Vector2Int(width / 2, height / 2);
        Vector2Int miniMapOriginal = PlayerDataHolder.location - half;

        try
        {
            // 在背景线程上执行计算密集型操作
            Color[] textureColors = await Task.Run(() =>
            {
                cancellationToken.ThrowIfCancellationRequested();

                // 计算小地图颜色
                Color[] colors = CalculateMiniMapColors(miniMapOriginal, width, height);

                cancellationToken.ThrowIfCancellationRequested();

                return PrepareTextureColors(textureWidth, textureHeight, width, height, colors);
            }, cancellationToken);

            // 在主线程完成纹理更新
            texture.SetPixels(textureColors);
            // Apply uploads the pixels to the GPU. Without it, the SetPixels change would not be
            // shown.
            texture.Apply(); // 主线程调用
        }
        catch (OperationCanceledException)
        {
        }
    }

    private Color[] PrepareTextureColors(int textureWidth, int textureHeight, int width, int height, Color[] colors)
    {
        Color[] textureColors = new Color[textureWidth * textureHeight];

        for (int i = 0; i < height; i++)
        {
            for (int j = 0; j < width; j++)
            {
                // Isometric projection: cell (j,i) maps to (1+2j+2i, height-1+j-i). For 130x130,
                // cell (0,0) lands at (1,129) and cell (129,129) at (517,129), which stays inside
                // the 520x260 texture.
                Vector2Int coordinate = new Vector2Int(1, height - 1) +
                           new Vector2Int(2, 1) * j +
                           new Vector2Int(2, -1) * i;

                SetSurroundingPixelsInArray(textureColors, textureWidth, coordinate, colors[i * width + j]);
            }
        }

        return textureColors;
    }

    /// <summary>
    /// 计算所有像素点的颜色数组
    /// </summary>
    /// <param name="miniMapOriginal"></param>
    /// <param name="width"></param>
    /// <param name="height"></param>
    /// <returns></returns>
    private Color[] CalculateMiniMapColors(Vector2Int miniMapOriginal, int width, int height)
    {
        Color[] colors = new Color[width * height];

        // Maps of this type supply precomputed per-cell colors. Other maps derive colors from tile
        // ids and then overlay objects.
        if (curMapData.type == EMapDatType.BMAP_FLAG)
        {
            int width2 = curMapData.width;
            int height2 = curMapData.height;
            var miniMapColors = curMapData.miniMapColors;
            for (int row = 0; row < height; ++row)
            {
                for (int column = 0; column < width; ++column)
                {
                    int x = miniMapOriginal.x + column;
                    int y = miniMapOriginal.y + row;

                    // Any cell outside the map is drawn black, for example near an edge where the
                    // origin is negative.
                    if (x >= 0 && x < width2 && y >= 0 && y < height2)
                    {
                        colors[row * width + column] = miniMapColors[x, y];
                    }
                    else colors[row * width + column] = Color.black;
                }
            }
        }
        else
        {
            //获取当前地图数据宽高
            int maxX = s_mapWidth - 1;
            int maxY = s_mapHeight - 1;
            //遍历绘制小地图地面格子
            for (int row = 0; row < height; ++row)
            {
                for (int column = 0; column < width; ++column)
                {
                    int x = miniMapOriginal.x + column;
                    int y = miniMapOriginal.y + row;

                    //不越界
                    if (x >= 0 && x <= maxX && y >= 0 && y <= maxY)
                    {
                        //自动格子数据
                        int tile = m_TileData[x, y];
                        int colorIndex;
                        // Only ids above 999 that fall inside the loaded table are looked up.
                        // Every other id uses index 0, which is then replaced by palette entry
                        // 0xA8.
                        if (tile > 999 && tile < m_AutoColorSize)
                        {
                            colorIndex = s_AutoMapColorTbl[tile];
                        }
                        else
                            colorIndex = 0;

                        colors[row * width + column] = Palette.CurrentPalette.colors[colorIndex == 0 ? 0xA8 : colorIndex];
                    }
                    else colors[row * width + column] = Color.black;
                }
            }
            // 遍历绘制小地图物件（建筑|树木）
            for (int column = 0; column < width; ++column)
            {
                for (int row = 0; row < height; ++row)
                {                    
                    int x = miniMapOriginal.x + column;
                    int y = miniMapOriginal.y + row;

                    //只显示不越界物件
                    if (x >= 0 && x <= maxX && y >= 0 && y <= maxY)
                    {
                        //显示小地图物件
                        ShowObjectOnMiniMap(column, row, width, height, m_ObjectData[x, y], colors);
                    }
                }
            }
        }

        return colors;
    }

    //显示小地图物件方法
    private void ShowObjectOnMiniMap(int px, int py, int mw, int mh, uint graphicId, Color[] colors)
    {
        //无图形id不绘制
        if (graphicId == 0) return;

        //获取建筑/树木信息
        StaticPicInfo statpic = ExternalAbManager.GetStaticPicInfo(graphicId);

        #region 绘制树木|建筑
        {
            //判断是否树木图形编号 - 先设置为树木后处理
            int npicColorIndex;
            // Uses the same lookup rule as ground tiles, with the graphic id indexing the auto
            // color table.
            if (graphicId > 999 && graphicId < m_AutoColorSize)
            {
                npicColorIndex = s_AutoMapColorTbl[(int)graphicId];
            }
            else npicColorIndex = 0;

            Color32 color = Palette.CurrentPalette.colors[npicColorIndex == 0 ? 0xA8 : npicColorIndex];

            // Fills the object's atarix by atariy footprint, starting at its cell and growing
            // toward larger column and row. Cells that fall outside the window are dropped.
            for (int ix = 0; ix < statpic.atarix; ix++)
                for (int iy = 0; iy < statpic.atariy; iy++)
                {
                    int x = px + ix;
                    int y = py + iy;
                    //颜色越界处理
                    if (x >= 0 && x < mw && y >= 0 && y < mh)
                    {
                        colors[(py + iy) * mw + px + ix] = color;
                    }
                }
        }
        #endregion
    }


    /// <summary>
    /// Paints the projected point plus its left, right and upper neighbours. Neighbouring cells sit
    /// 2 pixels apart, so these small shapes join up into a filled map.
    /// </summary>
    private void SetSurroundingPixelsInArray(Color[] textureColors, int textureWidth, Vector2Int coordinate, Color color)
    {
        SetPixelInArray(textureColors, textureWidth, coordinate.x, coordinate.y, color);
        SetPixelInArray(textureColors, textureWidth, coordinate.x - 1, coordinate.y, color);
        SetPixelInArray(textureColors, textureWidth, coordinate.x + 1, coordinate.y, color);
        SetPixelInArray(textureColors, textureWidth, coordinate.x, coordinate.y + 1, color);
    }

    private void SetPixelInArray(Color[] textureColors, int textureWidth, int x, int y, Color color)
    {
        // The row count is derived as array length divided by width, so writes past either edge
        // are dropped instead of wrapping.
        if (x >= 0 && x < textureWidth && y >= 0 && y < textureColors.Length / textureWidth)
        {
            textureColors[y * textureWidth + x] = color;
        }
    }

    /// <summary>
    /// 和服务器逻辑点坐标与小地图上点的坐标互相换算
    /// </summary>
    /// <param name="location"></param>
    /// <param name="centerLocationOnWorld"></param>
    /// <returns></returns>
    public static Vector2 LocationToMiniMapPos(float scale, Vector2Int location, Vector2Int centerLocationOnWorld)
    {
        // Uses the same projection as PrepareTextureColors: one cell along x moves (2,1) and one
        // along y moves (2,-1). An offset of (1,0) gives (2,1)*scale.
        var dis = location - centerLocationOnWorld;
        var x = new Vector2Int(2, 1);
        var y = new Vector2Int(2, -1);
        var result = (Vector2)(x * dis.x + y * dis.y) * scale;
        return result;
    }

    /// <summary>
    /// 根据小地图上像素点坐标获取世界逻辑点坐标
    /// </summary>
    /// <param name="pixelLocation"></param>
    /// <param name="playerLocation"></param>
    /// <param name="location"></param>
    /// <returns></returns>
    public bool CalculateWorldLocation(float scale, Vector2 pixelLocation, Vector2Int playerLocation, out Vector2Int location)
    {
        pixelLocation = pixelLocation / scale;
        // Inverts that projection, since px+2py equals 4dx and px-2py equals 4dy. Pixel (6,1) at
        // scale 1 gives (2,1), and int casts truncate toward zero.
        int x = (int)((pixelLocation.x + 2f * pixelLocation.y) / 4f);
        int y = (int)((pixelLocation.x - 2f * pixelLocation.y) / 4f);
        location = new Vector2Int(playerLocation.x + x, playerLocation.y + y);
        // The location is assigned even when false is returned, which happens when it lies outside
        // the current map's width and height.
        if (location.x < 0 || location.x >= MonoSingleton<MapManager>.instance.currentMapData.width || location.y >= MonoSingleton<MapManager>.instance.currentMapData.height || location.y < 0)
            return false;
        return true;
    }

}
