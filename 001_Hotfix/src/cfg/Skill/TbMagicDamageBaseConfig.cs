/*
 * Loads a single-row table and exposes that row's fields directly as properties, so callers need
 * no key.
 */
using System;
using System.Collections.Generic;


namespace cfg.Skill
{
public class TbMagicDamageBaseConfig
{
    private readonly MagicDamageBaseConfig _data;

    public TbMagicDamageBaseConfig(Bright.Serialization.ByteBuf _buf)
    {
        int n = _buf.ReadSize();
        // A count of 0 or 2 throws SerializationException before any row is read.
        if(n != 1) throw new Bright.Serialization.SerializationException("table mode=one, but size != 1");
        _data = MagicDamageBaseConfig.DeserializeMagicDamageBaseConfig(_buf);
    }

    /// <summary>
    /// Each property reads through to the one row on every access.
    /// </summary>
    public int MonsterFlag => _data.MonsterFlag;
    public System.Collections.Generic.List<int> CritRate => _data.CritRate;
    public System.Collections.Generic.List<int> CritRet => _data.CritRet;
    public int BossCritRet => _data.BossCritRet;
    public System.Collections.Generic.List<int> UnableMap => _data.UnableMap;

    /// <summary>
    /// Forwards to the single row.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
        _data.Resolve(_tables);
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
        _data.TranslateText(translator);
    }

}

}
