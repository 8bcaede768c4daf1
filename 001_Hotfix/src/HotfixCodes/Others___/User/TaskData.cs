/*
 * Holds an id, message, highlight flag and uid for one task.
 */
using Newtonsoft.Json;

public class TaskData
{
    public int id;
    public string msg;
    public bool highlight;
    public string uid;
}
