/*
 * A protobuf enum whose OriginalName attributes give each value's name as declared in the proto
 * definition.
 */
using Google.Protobuf.Reflection;

/// <summary>
/// 宠物出战状态：休息、待命、出战、散步（CHAR_PET_BATTLE 的值）
/// </summary>
public enum Proto_Pet_DepartureBattleStatus
{
    [OriginalName("para0")] para0 = 0,
    [OriginalName("Wait")] Wait = 1,
    [OriginalName("Battle")] Battle = 2,
    [OriginalName("March")] March = 3,
}
