/// <summary>
/// 按表播放声音：音效表（cfg.Actor.TbSeConfig）与背景音乐表（cfg.Actor.TbBgmConfig）的id转为名字交给AudioManager
/// </summary>
public class AudioUtil : Singleton<AudioUtil>
{
    /// <summary>当前背景音乐id</summary>
    public int m_CurrBGMId;

    public void PlaySE(int id)
    {
        // When the table lookup gives null, the call returns and changes nothing.
        var config = Manager<cfg.ConfigManager>.Instance.GetTbSeConfig().GetOrDefault(id);
        if (config == null)
            return;
        // The table's LoopFlag decides whether AudioManager records the effect.
        AudioManager.PlaySE(config.Name, config.LoopFlag);
    }

    public void StopSE(int id)
    {
        var config = Manager<cfg.ConfigManager>.Instance.GetTbSeConfig().GetOrDefault(id);
        if (config == null)
            return;
        AudioManager.StopSE(config.Name);
    }

    public void PlayBGM(int id)
    {
        var config = Manager<cfg.ConfigManager>.Instance.GetTbBgmConfig().GetOrDefault(id);
        if (config == null)
            return;
        // The id is stored only after a successful lookup, so an unknown id keeps the previous
        // m_CurrBGMId and music.
        m_CurrBGMId = id;
        AudioManager.PlayBGM(config.Name);
    }

    /// <summary>停止全部声音（切换版本重新读表前）</summary>
    public void Destroy()
    {
        // Reset to 0 along with stopping all recorded audio.
        m_CurrBGMId = 0;
        AudioManager.StopAll();
    }
}
