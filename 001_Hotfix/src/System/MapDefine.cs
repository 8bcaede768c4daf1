/// <summary>
/// Map constants: map data kinds, tile kinds, and the request kinds, states and error results of a
/// walk that may plan a general path, wait for transport, search a path and move across maps.
/// </summary>
public enum EMapDatType
{
    None = 0,
    AMAP_FLAG = 1,
    BMAP_FLAG = 2,
}

public enum EMapTileType
{
    MapTile = 0,
    Warp = 1,
    BuildObj = 2,
}

public enum EWalkError
{
    None = 0,
    CannotFindPath = 1,
    HaveAtTarget = 2,
    TargetCannotReach = 3,
    Abort = 4,
    CustomCancel = 5,
    MapWrong = 6,
    StateWrong = 7,
    TransportAbort = 8,
    SaveAndStop = 9,
}

public enum EWalkRequestType
{
    SameMapMove = 0,
    DifferentMapMove = 1,
    ServerSyncMove = 2,
}

public enum EWalkState
{
    Enter = 0,
    BeginGeneralPath = 1,
    OnGeneralPath = 2,
    WaitTransport = 3,
    BeginFindPath = 4,
    OnPathFind = 5,
    Moving = 6,
    Exit = 7,
}
