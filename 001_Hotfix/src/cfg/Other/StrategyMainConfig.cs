/*
 * Holds one record made of an integer MainId and a string MainName, read from a ByteBuf. The
 * static factory calls the constructor, and GetTypeId returns the fixed __ID__ constant.
 */
using Bright.Serialization;
using System.Collections.Generic;



namespace cfg.Other
{
public sealed class StrategyMainConfig :  Bright.Config.BeanBase 
{
    public StrategyMainConfig(ByteBuf _buf) 
    {
            // MainId is read as an integer before MainName is read as a string. Reversing the two
            // calls would misread the bytes.
            MainId = _buf.ReadInt();
            MainName = _buf.ReadString();
            
        
    }

    public static StrategyMainConfig DeserializeStrategyMainConfig(ByteBuf _buf)
    {
        return new Other.StrategyMainConfig(_buf);
    }

    /// <summary>
    ///  编号 
    /// </summary>
    public int MainId { get; private set; }
    
    /// <summary>
    ///  名称 
    /// </summary>
    public string MainName { get; private set; }
   
    public const int __ID__ = 1164085772;
    public override int GetTypeId() => __ID__;

    public  void Resolve(Dictionary<string, object> _tables)
    {
    }

    public  void TranslateText(System.Func<string, string, string> translator)
    {
    }

    public override string ToString()
    {
        // Gives text such as { MainId:3,MainName:abc,}, with a comma before the closing brace.
        return "{ "
        + "MainId:" + MainId + ","
        + "MainName:" + MainName + ","
        + "}";
    }
}
}
