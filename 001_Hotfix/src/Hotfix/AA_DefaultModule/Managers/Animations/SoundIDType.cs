/// <summary>
/// 动画帧上的声音编号所表示的事件（AnimationInfo.GetSoundIDType）
/// </summary>
public enum SoundIDType
{
    None,
    Sound,
    DamageEffect,
    ContinueAttack,
}
