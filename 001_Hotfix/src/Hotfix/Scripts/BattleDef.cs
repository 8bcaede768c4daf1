/// <summary>
/// State flags; NON is 0 and the rest count up implicitly, so DEAD through FAILED_TO_ESCAPE are 1
/// to 3.
/// </summary>
public enum BC_FLAG
{
    NON = 0,
    DEAD,
    ESCAPING,
    FAILED_TO_ESCAPE,
}
