/*
 * Reads one currency-type record from a Bright ByteBuf and exposes its eight fields as read-only
 * properties. The constructor pulls the fields one after another, the static Deserialize method
 * wraps that constructor as a factory, and ToString prints every field for logging.
 */
namespace cfg.Currency
{
public sealed class CurrencyTypeConfig :  Bright.Config.BeanBase 
{
    /// <summary>
    /// GetTypeId returns this constant for every instance of the record.
    /// </summary>
    public const int __ID__ = 277567242;
    public override int GetTypeId() => __ID__;

    /// <summary>
    /// The buffer is read in sequence, so this order must match the serialized layout. Swapping two
    /// reads would shift every later field onto the wrong bytes.
    /// </summary>
    public CurrencyTypeConfig(Bright.Serialization.ByteBuf _buf) 
    {
        ID = _buf.ReadInt();
        Name = _buf.ReadString();
        Quality = _buf.ReadInt();
        Image = _buf.ReadString();
        Describe = _buf.ReadString();
        ExchangedType = _buf.ReadInt();
        Rate = _buf.ReadInt();
        ExchangedDescribe = _buf.ReadString();
    }

    public static CurrencyTypeConfig DeserializeCurrencyTypeConfig(Bright.Serialization.ByteBuf _buf)
    {
        return new CurrencyTypeConfig(_buf);
    }

    public int ID { get; private set; }
    public string Name { get; private set; }
    public int Quality { get; private set; }
    public string Image { get; private set; }
    public string Describe { get; private set; }
    public int ExchangedType { get; private set; }
    public int Rate { get; private set; }
    public string ExchangedDescribe { get; private set; }
    

    /// <summary>
    /// Both hooks have empty bodies, so calling them leaves every field as it was read from the
    /// buffer.
    /// </summary>
    public void Resolve(System.Collections.Generic.Dictionary<string, object> _tables)
    {
    }

    public void TranslateText(System.Func<string, string, string> translator)
    {
    }

    /// <summary>
    /// A null string field prints as empty text. The output keeps a comma after the last field, as
    /// in "{ ID:1,...,ExchangedDescribe:x,}".
    /// </summary>
    public override string ToString()
    {
        return "{ "
        + "ID:" + ID + ","
        + "Name:" + Name + ","
        + "Quality:" + Quality + ","
        + "Image:" + Image + ","
        + "Describe:" + Describe + ","
        + "ExchangedType:" + ExchangedType + ","
        + "Rate:" + Rate + ","
        + "ExchangedDescribe:" + ExchangedDescribe + ","
        + "}";
    }
}
}
