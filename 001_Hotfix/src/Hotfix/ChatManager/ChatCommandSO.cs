/*
 * ScriptableObject asset, made from the Config/UI/ChatCommandConfig menu, that lists chat
 * commands, each with a description and a message.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "Config/UI/ChatCommandConfig", fileName = "ChatCommandConfig")]
public class ChatCommandConfig : ScriptableObject
{
    // 指令列表
    public List<ChatCommand> commands;
}

[Serializable]
public class ChatCommand
{
    public string desc;
    public string message;
}
