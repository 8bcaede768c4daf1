/// <summary>
/// 界面语言；MenuButton等按语言取图标
/// </summary>
public enum LanguageType
{
    CN = 0,
}

/// <summary>
/// 随语言切换刷新的界面组件
/// </summary>
public interface ILocalizationComponent
{
    void OnLanguageChanged(LanguageType type);
}
