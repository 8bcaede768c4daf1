/// <summary>
/// Plain holder for a phone number, a password and a time value.
/// </summary>
public class AccountData
{
    public string phone;
    public string passwd;
    public uint time;
}
