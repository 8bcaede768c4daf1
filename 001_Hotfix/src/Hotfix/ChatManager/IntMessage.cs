/// <summary>
/// 经MessageBroker发布的消息：sender标明来源，body为整数内容
/// </summary>
public class IntMessage<T>
{
    public T sender;
    public int body;
}
