/// <summary>
/// 交易管理器的事件类型
/// </summary>
public enum TradeEvent
{
    Player_Trade,
    Offline_Trade,
    Trade_Store,
    TradeEvent_Refresh = Player_Trade, // the player trade panel listens under this name for what TradeManager sends as Player_Trade
}
