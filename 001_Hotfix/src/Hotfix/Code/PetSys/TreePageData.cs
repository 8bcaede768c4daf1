/// <summary>
/// The data of one page button of a tree list (a race, a strategy chapter…): its id, the shown name and,
/// for a child, the id of its parent. A value: two pages are equal when all three are.
/// </summary>
public struct TreePageData
{
    public int index;
    public string name;
    public int fatherIndex;
}
