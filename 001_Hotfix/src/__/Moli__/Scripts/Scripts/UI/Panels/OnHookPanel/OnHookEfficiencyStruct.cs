// One on-hook efficiency bonus (a player buff) as the on-hook window gathers it from Proto_BuffInfo
// and the efficiency panel lists it: id, percent value, shown name, icon, and the end time of a timed bonus.
public struct OnHookEfficiencyStruct
{
    public int id;
    public int value;
    public string name;
    public string iconPath;
    public int countDownTime;
}
