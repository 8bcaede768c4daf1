/*
 * Holds one trade entry's state, price, currency, quantity, a three-int callback and a UID.
 */
using System;
using Proto;

public class TradeData
{
    public int state;
    public int m_Price; //转让的价格
    public int m_Currency; //货币
    public int m_MaxNum; //数量
    public Action<int, int, int> m_Action;
    public string m_Uid; //自选改变的UID
}
