/// <summary>
/// IntMessage subtype with a string type argument; adds no members of its own.
/// </summary>
public class SettingChangeMessage : IntMessage<string>
{
    public SettingChangeMessage()
    {
    }
}
