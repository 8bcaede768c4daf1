/*
 * Holds one server window message: its type, sequence and object numbers, text, NPC details,
 * extension bytes and up to ten buttons. Either Set overload refills the bundle in place,
 * resetting all button slots before parsing a pipe-separated button string.
 */
using System;
using UnityEngine;
public class UI_WMDataBundle
{
    /// <summary>
    /// All ten button slots are allocated up front, so Set writes into existing objects.
    /// </summary>
    public UI_WMDataBundle()
    {
        buttonData = new buttonString[10];
        for (int i = 0; i < 10; i++)
        {
            buttonData[i] = new buttonString();
        }
    }

    /// <summary>
    /// Builds its own ten slots and copies each value and name, so later Set calls on either bundle
    /// leave the other's buttons alone. Other fields are assigned directly.
    /// </summary>
    public UI_WMDataBundle(UI_WMDataBundle uiwmb)
    {
        msgType = uiwmb.msgType;
        windowType = uiwmb.windowType;
        seqno = uiwmb.seqno;
        objindex = uiwmb.objindex;
        data = uiwmb.data;
        npcName = uiwmb.npcName;
        npcAniID = uiwmb.npcAniID;
        Extensions = uiwmb.Extensions;
        m_Uid = uiwmb.m_Uid;
        windowNum = uiwmb.windowNum;
        buttonNum = uiwmb.buttonNum;
        buttonData = new buttonString[10];
        for (int i = 0; i < 10; i++)
        {
            buttonData[i] = new buttonString();
            buttonData[i].value = uiwmb.buttonData[i].value;
            buttonData[i].name = uiwmb.buttonData[i].name;
        }
    }

    public void Set(LSSPROTO msgType, WindowsMessageType windowType, string data, string buttonType, int seqno, int objindex, string uid, string name = "", int aniID = 0, Google.Protobuf.ByteString _Extensions = null)
    {
        this.msgType = msgType;
        this.windowType = windowType;
        this.data = data;
        this.seqno = seqno;
        this.objindex = objindex;
        npcName = name;
        npcAniID = aniID;
        Extensions = _Extensions;
        m_Uid = uid;
        // Every slot is reset to value -1 and an empty name, so buttons from an earlier message do
        // not survive.
        for (int i = 0; i < 10; i++)
        {
            buttonData[i].value = -1;
            buttonData[i].name = "";
        }

        if (buttonType != "")
        {
            // Tokens are read as value|name pairs. For example, "1|OK|0|Cancel" fills slot 0 with
            // 1 and "OK", and slot 1 with 0 and "Cancel". An odd trailing token is ignored, and a
            // non-numeric value makes int.Parse throw FormatException.
            string[] list = buttonType.Split('|');
            for (int i = 0; i < (list.Length / 2); i++)
            {
                buttonData[i].value = int.Parse(list[i * 2]);
                buttonData[i].name = list[i * 2 + 1];
            }
        }
    }

    /// <summary>
    /// Also sets windowNum, but leaves npcName, npcAniID and Extensions at their previous values.
    /// </summary>
    public void Set(LSSPROTO msgType, WindowsMessageType windowType, int _windowNum, string data, string buttonType, int seqno, int objindex, string uid)
    {
        this.msgType = msgType;
        this.windowType = windowType;
        this.windowNum = _windowNum;
        this.data = data;
        this.seqno = seqno;
        this.objindex = objindex;
        this.m_Uid = uid;
        for (int i = 0; i < 10; i++)
        {
            buttonData[i].value = -1;
            buttonData[i].name = "";
        }

        if (buttonType != "")
        {
            string[] list = buttonType.Split('|');
            for (int i = 0; i < list.Length / 2; i++)
            {
                buttonData[i].value = int.Parse(list[i * 2]);
                buttonData[i].name = list[i * 2 + 1];
            }
        }
    }

    public LSSPROTO msgType;
    public WindowsMessageType windowType;
    public int windowNum;        //0==視窗類型使用
    public int seqno;
    public int objindex;
    public string data;
    public string npcName;
    public int npcAniID;
    public buttonString[] buttonData;
    /// <summary>
    /// Neither Set overload writes this; only the copy constructor does.
    /// </summary>
    public int buttonNum;    //0==視窗類型使用
    public class buttonString
    {
        public int value;
        public string name;
    }
    public Google.Protobuf.ByteString Extensions;
    public string m_Uid;
}
