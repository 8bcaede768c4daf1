/*
 * Wraps scene objects placed on map grid cells. MapObject stores a cell's location id, row, column
 * and world position and draws a sprite, and MapTile adds loading of its sprite by id through
 * MapManager without blocking. SetLocation works out the world position and moves the transform;
 * SetValid then shows the object there or hides it far away. MapNpcInfo pairs a map point with an
 * NPC type.
 */
using UnityEngine;

public struct MapNpcInfo
{
    public MapPoint mapPoint;

    public MapNpcType npcType;

    /// <summary>
    /// Valid exactly when its map point is valid.
    /// </summary>
    public bool IsValid()
    {
        return mapPoint.IsValid();
    }
}

public class MapObject
{
    protected static readonly Vector3 invalidPosition = new Vector3(-999999, -999999, -999999);

    public static EMapDatType curMapDatType;

    public EMapTileType type { get; private set; }

    public int row { get; private set; }

    public int col { get; private set; }

    public int locId { get; private set; }

    public Vector2 position { get; private set; }

    public Transform transform { get; private set; }

    public GameObject gameObject { get; private set; }

    protected SpriteRenderer spRender;

    /// <summary>
    /// Last position set by locationChange; SetValid(true) moves the object back here.
    /// </summary>
    protected Vector3 position3D;

    protected MapManager mapMgr;

    public bool isValid { get; protected set; }

    public MapObject(Transform transform, EMapTileType type)
    {
        this.transform = transform;
        this.type = type;
        gameObject = transform.gameObject;
        spRender = gameObject.GetComponent<SpriteRenderer>();
        mapMgr = MonoSingleton<MapManager>.instance;
    }

    public void SetSprite(Sprite sprite)
    {
        spRender.sprite = sprite;
        if (sprite!=null)
        {
            // Pixel sizes are scaled by 0.01, and tiles get one extra pixel of height. For
            // example, a 128x64 sprite gives a tile size of (1.28, 0.65) and (1.28, 0.64) for
            // other types.
            spRender.size = type == EMapTileType.MapTile ? (sprite.rect.size + Vector2.up) * 0.01f : sprite.rect.size * 0.01f;
        }
    }

    /// <summary>
    /// Hiding moves the transform to a far-off point instead of deactivating the GameObject.
    /// </summary>
    public virtual void SetValid(bool valid)
    {
        isValid = valid;

        transform.localPosition = isValid ? position3D : invalidPosition;
    }

    protected virtual void locationChange()
    {
        position3D = position;
        transform.localPosition = position3D;
    }

    /// <summary>
    /// Resets the location to zero, hides the object and removes its sprite so it can be reused.
    /// </summary>
    public virtual void CleanState()
    {
        locId = 0;
        row = col = 0;
        SetValid(false);
        SetSprite(null);
    }

    /// <summary>
    /// Moves the transform at once, whatever isValid is.
    /// </summary>
    public void SetLocation(int locId, int col, int row)
    {
        this.locId = locId;
        this.col   = col;
        this.row   = row;
        position = MapManager.LocationToWorldPos(col, row);

        locationChange();
    }

    /// <summary>
    /// Only drops references; the GameObject itself is not destroyed here. A second call returns
    /// early because gameObject is already null.
    /// </summary>
    public virtual void Destroy()
    {
        if (gameObject == null)
            return;

        gameObject = null;
        transform = null;
        spRender.sprite = null;
        spRender = null;

        mapMgr = null;
    }
}

public class MapTile : MapObject
{
    public Vector2Int tileId;

    private int loadHandle;

    public MapTile(Transform transform, Vector2Int tileId):base(transform,EMapTileType.MapTile)
    {
        this.tileId = tileId;
    }

    protected override void locationChange()
    {
        base.locationChange();
    }

    /// <summary>
    /// Cancels any pending load, clears the sprite, then requests the new one; only the latest
    /// request's handle is kept.
    /// </summary>
    public void SetSpriteId(uint spriteId)
    {
        if (loadHandle!=0)
        {
            mapMgr.RemoveTileLoadHandle(loadHandle);
            loadHandle = 0;
        }

        SetSprite(null);

        loadHandle = mapMgr.LoadTileSprite(spriteId, onSpriteLoaded);
    }

    /// <summary>
    /// Clearing the handle marks that nothing is pending, so Destroy and the next SetSpriteId skip
    /// the cancel.
    /// </summary>
    private void onSpriteLoaded(Sprite sprite)
    {
        loadHandle = 0;

        SetSprite(sprite);
    }

    /// <summary>
    /// Cancels a pending load before the base cleanup clears mapMgr, which the cancel call needs.
    /// </summary>
    public override void Destroy()
    {
        if (loadHandle != 0)
        {
            mapMgr.RemoveTileLoadHandle(loadHandle);
            loadHandle = 0;
        }
        base.Destroy();
    }
}
