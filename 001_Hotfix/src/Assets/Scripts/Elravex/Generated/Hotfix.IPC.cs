/// <summary>
/// Gives each of 206 named int constants a fixed numeric code and tags each one with the name that
/// Google.Protobuf reflection reports for it. Code can then switch on readable members, while
/// protobuf binary encoding writes only the number. The codes fall into separate bands: 0 to 77,
/// then the 1000s, 2000s, 3000s and 4000s, and a final band from 10000000 whose members start with
/// SERVER_ instead of LSSPROTO_. The type holds no state and needs no call order, but its numbers
/// must stay fixed so that both ends of an encoded message read a code the same way.
/// </summary>
public enum LSSPROTO
{
    /// <summary>
    /// Zero is the default of any LSSPROTO field, local or array slot that is never assigned, so an
    /// unset value reads as LSSPROTO_WALK_FUNC and not as "none". Code that must tell an unset
    /// value from a real walk code cannot do it from the value alone.
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_WALK_FUNC")]
    LSSPROTO_WALK_FUNC = 0,
    /// <summary>
    /// Google.Protobuf's reflection and its JSON formatter and parser take the string in each
    /// OriginalNameAttribute as the value's name. JSON text therefore carries
    /// "LSSPROTO_MAP_CHECK_FUNC" where binary encoding carries 1. Renaming only the C# member
    /// leaves both of those unchanged, while editing the string changes the JSON.
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_MAP_CHECK_FUNC")]
    LSSPROTO_MAP_CHECK_FUNC = 1,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_MAP_EVENT_FUNC")]
    LSSPROTO_MAP_EVENT_FUNC = 2,
    /// <summary>
    /// The type has no Flags attribute, and its values overlap as bit patterns. For example,
    /// LSSPROTO_MAP_CHECK_FUNC (1) | LSSPROTO_MAP_EVENT_FUNC (2) gives 3, which is this member, so
    /// combining members with | yields another member rather than a set of them.
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_MAP_FUNC")]
    LSSPROTO_MAP_FUNC = 3,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_CREATE_BATTLE_FUNC")]
    LSSPROTO_CREATE_BATTLE_FUNC = 4,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_BATTLE_REWARD_FUNC")]
    LSSPROTO_BATTLE_REWARD_FUNC = 5,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_BATTLE_PVP_REWARD_FUNC")]
    LSSPROTO_BATTLE_PVP_REWARD_FUNC = 6,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_CREATE_BATTLE_PVP_FUNC")]
    LSSPROTO_CREATE_BATTLE_PVP_FUNC = 7,
    /// <summary>
    /// The member name and its attribute string match character for character, including the
    /// underscore inside ENVIR_ONMENT. Enum.Parse and the protobuf JSON parser both match exact
    /// text, so a spelling change made in only one of the two places makes the C# name and the JSON
    /// name disagree.
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_ENVIR_ONMENT_FUNC")]
    LSSPROTO_ENVIR_ONMENT_FUNC = 8,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_LOOK_BATTLE_FUNC")]
    LSSPROTO_LOOK_BATTLE_FUNC = 9,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_BATTLE_COMMAND_FUNC")]
    LSSPROTO_BATTLE_COMMAND_FUNC = 10,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_MISSIONEX_FUNC")]
    LSSPROTO_MISSIONEX_FUNC = 11,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_ITEM_FUNC")]
    LSSPROTO_ITEM_FUNC = 12,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_SERVER_INFO_FUNC")]
    LSSPROTO_SERVER_INFO_FUNC = 13,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_ITEM_MOVE_FUNC")]
    LSSPROTO_ITEM_MOVE_FUNC = 14,
    /// <summary>
    /// No member has the value 15, so numbering jumps from 14 to 16 here. A cast such as
    /// (LSSPROTO)15 still compiles and yields a value whose ToString() is "15" and for which
    /// Enum.IsDefined returns false.
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_USE_ITEM_FUNC")]
    LSSPROTO_USE_ITEM_FUNC = 16,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_PICKUP_ITEM_FUNC")]
    LSSPROTO_PICKUP_ITEM_FUNC = 17,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_DROP_ITEM_FUNC")]
    LSSPROTO_DROP_ITEM_FUNC = 18,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_DROP_GOLD_FUNC")]
    LSSPROTO_DROP_GOLD_FUNC = 19,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_DROP_PET_FUNC")]
    LSSPROTO_DROP_PET_FUNC = 20,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_MOVE_ITEM_FUNC")]
    LSSPROTO_MOVE_ITEM_FUNC = 21,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_ITEM_RECIPE_FUNC")]
    LSSPROTO_ITEM_RECIPE_FUNC = 22,
    /// <summary>
    /// Value 23 is skipped, as are 28, 33, 44 and 58 further down. C# also lets two members share
    /// one number without any warning, so the uniqueness of the codes in this list is kept only by
    /// hand.
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_TALK_FUNC")]
    LSSPROTO_TALK_FUNC = 24,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_TOOL_TIP_FUNC")]
    LSSPROTO_TOOL_TIP_FUNC = 25,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_UPDATE_PLAYER_FUNC")]
    LSSPROTO_UPDATE_PLAYER_FUNC = 26,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_UPDATE_PET_FUNC")]
    LSSPROTO_UPDATE_PET_FUNC = 27,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_UPDATE_OBJ_FUNC")]
    LSSPROTO_UPDATE_OBJ_FUNC = 29,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_UPDATE_TEAM_FUNC")]
    LSSPROTO_UPDATE_TEAM_FUNC = 30,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_OBJ_ADDITIONAL_FUNC")]
    LSSPROTO_OBJ_ADDITIONAL_FUNC = 31,
    /// <summary>
    /// Each attribute takes only a string constant, but its class lives in
    /// Google.Protobuf.Reflection. That assembly must therefore be referenced to compile this enum,
    /// even though nothing here calls protobuf at run time.
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_CLEAR_OBJ_FUNC")]
    LSSPROTO_CLEAR_OBJ_FUNC = 32,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_PLAYER_MAGIC_FUNC")]
    LSSPROTO_PLAYER_MAGIC_FUNC = 34,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_UPDATE_TECH_FUNC")]
    LSSPROTO_UPDATE_TECH_FUNC = 35,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_PET_TECH_FUNC")]
    LSSPROTO_PET_TECH_FUNC = 36,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_CONFIG_FUNC")]
    LSSPROTO_CONFIG_FUNC = 37,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_OPERATION_TEAM_FUNC")]
    LSSPROTO_OPERATION_TEAM_FUNC = 38,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_OPERATION_PET_FUNC")]
    LSSPROTO_OPERATION_PET_FUNC = 39,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_FRONT_CHAR_LIST_FUNC")]
    LSSPROTO_FRONT_CHAR_LIST_FUNC = 40,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_ACTION_FUNC")]
    LSSPROTO_ACTION_FUNC = 41,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_ACTION_SKILL_FUNC")]
    LSSPROTO_ACTION_SKILL_FUNC = 42,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_USE_TECH_FUNC")]
    LSSPROTO_USE_TECH_FUNC = 43,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_SKILL_EXCHANGE_FUNC")]
    LSSPROTO_SKILL_EXCHANGE_FUNC = 45,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_POS_FUNC")]
    LSSPROTO_POS_FUNC = 46,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_CHANGE_PET_NAME_FUNC")]
    LSSPROTO_CHANGE_PET_NAME_FUNC = 47,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_WINDOWS_FUNC")]
    LSSPROTO_WINDOWS_FUNC = 48,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_MAP_EFFECT_FUNC")]
    LSSPROTO_MAP_EFFECT_FUNC = 49,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_PALETTE_FUNC")]
    LSSPROTO_PALETTE_FUNC = 50,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_PLAYSE_FUNC")]
    LSSPROTO_PLAYSE_FUNC = 51,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_MAP_NAME_FUNC")]
    LSSPROTO_MAP_NAME_FUNC = 52,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_DUNGEON_FUNC")]
    LSSPROTO_DUNGEON_FUNC = 53,
    /// <summary>
    /// A switch over this type needs a default branch, because numbers with no member, such as 58 a
    /// few entries below, can still be held in an LSSPROTO variable. A switch that lists only the
    /// declared cases would do nothing for them.
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_LOGIN_FUNC")]
    LSSPROTO_LOGIN_FUNC = 54,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_CREATECHAR_FUNC")]
    LSSPROTO_CREATECHAR_FUNC = 55,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_CHARLOGIN_FUNC")]
    LSSPROTO_CHARLOGIN_FUNC = 56,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_CHARLOGOUT_FUNC")]
    LSSPROTO_CHARLOGOUT_FUNC = 57,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_ECHO_FUNC")]
    LSSPROTO_ECHO_FUNC = 59,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_LOGINGATE_FUNC")]
    LSSPROTO_LOGINGATE_FUNC = 60,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_LOOK_NPC_FUNC")]
    LSSPROTO_LOOK_NPC_FUNC = 61,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_NEWMESSAGE_FUNC")]
    LSSPROTO_NEWMESSAGE_FUNC = 62,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_RETURNBATTLE_FUNC")]
    LSSPROTO_RETURNBATTLE_FUNC = 63,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_MENU_FUNC")]
    LSSPROTO_MENU_FUNC = 64,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_RUN_FUNC")]
    LSSPROTO_RUN_FUNC = 65,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_RED_DOT_FUNC")]
    LSSPROTO_RED_DOT_FUNC = 66,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_SELECTPLAYERNO_FUNC")]
    LSSPROTO_SELECTPLAYERNO_FUNC = 67,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_VERIFY_FUNC")]
    LSSPROTO_VERIFY_FUNC = 68,
    /// <summary>
    /// Values 69 to 73 are consecutive, so the test value &gt;= 69 &amp;&amp; value &lt;= 73
    /// selects exactly the five LSSPROTO_BATTLE_COMMAND_*_FUNC members that follow.
    /// LSSPROTO_BATTLE_COMMAND_FUNC itself sits apart at 10 and falls outside that test.
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_BATTLE_COMMAND_PLAYER_FUNC")]
    LSSPROTO_BATTLE_COMMAND_PLAYER_FUNC = 69,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_BATTLE_COMMAND_CHAR_FUNC")]
    LSSPROTO_BATTLE_COMMAND_CHAR_FUNC = 70,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_BATTLE_COMMAND_STATUS_FUNC")]
    LSSPROTO_BATTLE_COMMAND_STATUS_FUNC = 71,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_BATTLE_COMMAND_EXIT_FUNC")]
    LSSPROTO_BATTLE_COMMAND_EXIT_FUNC = 72,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_BATTLE_COMMAND_ACTION_FUNC")]
    LSSPROTO_BATTLE_COMMAND_ACTION_FUNC = 73,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_BATTLE_CONFIG_FUNC")]
    LSSPROTO_BATTLE_CONFIG_FUNC = 74,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_BATTLE_END_FUNC")]
    LSSPROTO_BATTLE_END_FUNC = 75,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_DELAY_TEST_FUNC")]
    LSSPROTO_DELAY_TEST_FUNC = 76,
    /// <summary>
    /// At 77, this member closes the first band, and the next value jumps to 1000. An array indexed
    /// directly by code would need 10000007 slots just to reach the last member, so a lookup keyed
    /// by LSSPROTO suits this spread of numbers.
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_DELAY_TEST_GATE_FUNC")]
    LSSPROTO_DELAY_TEST_GATE_FUNC = 77,
    /// <summary>
    /// The band from 1000 needs two bytes per value in protobuf varint encoding, for example 1000
    /// becomes 0xE8 0x07. Every value in the 0 to 77 band fits in one byte.
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_TALKEX_FUNC")]
    LSSPROTO_TALKEX_FUNC = 1000,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_FRIEND_FUNC")]
    LSSPROTO_FRIEND_FUNC = 1001,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_FRIEND_CHANGE_OR_ADD_FUNC")]
    LSSPROTO_FRIEND_CHANGE_OR_ADD_FUNC = 1002,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_FRIEND_DEL_FUNC")]
    LSSPROTO_FRIEND_DEL_FUNC = 1003,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_FRIEND_BLACK_DEL_FUNC")]
    LSSPROTO_FRIEND_BLACK_DEL_FUNC = 1004,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_MAIL_FUNC")]
    LSSPROTO_MAIL_FUNC = 1005,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_MAIL_CHANGE_OR_ADD_FUNC")]
    LSSPROTO_MAIL_CHANGE_OR_ADD_FUNC = 1006,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_MAIL_OPERATION_FUNC")]
    LSSPROTO_MAIL_OPERATION_FUNC = 1007,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_AREA_FUNC")]
    LSSPROTO_AREA_FUNC = 1008,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_RESET_TASK_FUNC")]
    LSSPROTO_RESET_TASK_FUNC = 1009,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_RECIPE_FUNC")]
    LSSPROTO_RECIPE_FUNC = 1010,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_PRODUCTION_FUNC")]
    LSSPROTO_PRODUCTION_FUNC = 1011,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_TEAM_FUNC")]
    LSSPROTO_TEAM_FUNC = 1012,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_STREET_FUNC")]
    LSSPROTO_STREET_FUNC = 1013,
    /// <summary>
    /// ToString on a declared value returns the C# member name, for example "LSSPROTO_FRAME_FUNC"
    /// for 1014. In this enum that name equals the attribute string, so logs and JSON show the same
    /// text for every declared code.
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_FRAME_FUNC")]
    LSSPROTO_FRAME_FUNC = 1014,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_PETBOOK_FUNC")]
    LSSPROTO_PETBOOK_FUNC = 1015,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_TRADE_FUNC")]
    LSSPROTO_TRADE_FUNC = 1016,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_OFFLINECOMMAND_FUNC")]
    LSSPROTO_OFFLINECOMMAND_FUNC = 1017,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_TITLEEX_FUNC")]
    LSSPROTO_TITLEEX_FUNC = 1018,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_HPFP_FUNC")]
    LSSPROTO_HPFP_FUNC = 1019,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_PLAYERBUFF_FUNC")]
    LSSPROTO_PLAYERBUFF_FUNC = 1020,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_ACCOMPANY_FUNC")]
    LSSPROTO_ACCOMPANY_FUNC = 1021,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_ALLTALK_FUNC")]
    LSSPROTO_ALLTALK_FUNC = 1022,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_SELECTOBJ_FUNC")]
    LSSPROTO_SELECTOBJ_FUNC = 1023,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_FAMILY_FUNC")]
    LSSPROTO_FAMILY_FUNC = 1024,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_VIGOR_FUNC")]
    LSSPROTO_VIGOR_FUNC = 1025,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_CRYSTAL_FUNC")]
    LSSPROTO_CRYSTAL_FUNC = 1026,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_DAILY_ACTIVITY_FUNC")]
    LSSPROTO_DAILY_ACTIVITY_FUNC = 1027,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_TRUST_FUNC")]
    LSSPROTO_TRUST_FUNC = 1028,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_MULTI_FUNC")]
    LSSPROTO_MULTI_FUNC = 1029,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_TEAMCONFIG_FUNC")]
    LSSPROTO_TEAMCONFIG_FUNC = 1030,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_MESSAGE_CODE_FUNC")]
    LSSPROTO_MESSAGE_CODE_FUNC = 1031,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_NEARBY_FUNC")]
    LSSPROTO_NEARBY_FUNC = 1032,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_CHARACTER_CHANGE_FUNC")]
    LSSPROTO_CHARACTER_CHANGE_FUNC = 1033,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_OTHER_CODE_FUNC")]
    LSSPROTO_OTHER_CODE_FUNC = 1034,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_CUSTOMER_FUNC")]
    LSSPROTO_CUSTOMER_FUNC = 1035,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_LUCK_FUNC")]
    LSSPROTO_LUCK_FUNC = 1036,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_TASK_EXPAND_FUNC")]
    LSSPROTO_TASK_EXPAND_FUNC = 1037,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_SHOP_FUNC")]
    LSSPROTO_SHOP_FUNC = 1038,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_BATTLE_LOOK_PLAYER_FUNC")]
    LSSPROTO_BATTLE_LOOK_PLAYER_FUNC = 1039,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_WATCH_BATTLE_FUNC")]
    LSSPROTO_WATCH_BATTLE_FUNC = 1040,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_DAILY_EXPAND_FUNC")]
    LSSPROTO_DAILY_EXPAND_FUNC = 1041,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_PLAYER_SKILLS_FUNC")]
    LSSPROTO_PLAYER_SKILLS_FUNC = 1042,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_PK_FUNC")]
    LSSPROTO_PK_FUNC = 1043,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_WATCH_FUNC")]
    LSSPROTO_WATCH_FUNC = 1044,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_QUERCHARACTER_FUNC")]
    LSSPROTO_QUERCHARACTER_FUNC = 1045,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_PLAYER_CONFIG_FUNC")]
    LSSPROTO_PLAYER_CONFIG_FUNC = 1046,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_ACTIVITY_FUNC")]
    LSSPROTO_ACTIVITY_FUNC = 1047,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_PLAYER_POING_FUNC")]
    LSSPROTO_PLAYER_POING_FUNC = 1048,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_MESSAGEBOX_FUNC")]
    LSSPROTO_MESSAGEBOX_FUNC = 1049,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_PET_RESET_FUNC")]
    LSSPROTO_PET_RESET_FUNC = 1050,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_PET_POINT_FUNC")]
    LSSPROTO_PET_POINT_FUNC = 1051,
    /// <summary>
    /// 1052 closes the 1000 band, which has no gaps: 53 members cover 1000 through 1052.
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_DAILY_ACTIVITY_EX_FUNC")]
    LSSPROTO_DAILY_ACTIVITY_EX_FUNC = 1052,
    /// <summary>
    /// The 2000 band holds five consecutive members, 2000 to 2004. 2000 encodes as the varint bytes
    /// 0xD0 0x0F.
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_SKILL_FUNC")]
    LSSPROTO_SKILL_FUNC = 2000,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_BACKPACK_FUNC")]
    LSSPROTO_BACKPACK_FUNC = 2001,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_BANK_FUNC")]
    LSSPROTO_BANK_FUNC = 2002,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_ACCOUNT_BANK_FUNC")]
    LSSPROTO_ACCOUNT_BANK_FUNC = 2003,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_BATTLE_SPEED_FUNC")]
    LSSPROTO_BATTLE_SPEED_FUNC = 2004,
    /// <summary>
    /// The 4000 band comes before the 3000 band in the text, but only the numbers count.
    /// Enum.GetValues and Enum.GetNames return members sorted by value, so a loop over them yields
    /// 3001–3041 ahead of 4000–4028.
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_PLAYER_FUNC")]
    LSSPROTO_PLAYER_FUNC = 4000,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_RANKLIST_FUNC")]
    LSSPROTO_RANKLIST_FUNC = 4001,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_PET_FUNC")]
    LSSPROTO_PET_FUNC = 4002,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_LEVEL_FUNC")]
    LSSPROTO_LEVEL_FUNC = 4003,
    /// <summary>
    /// From here to 4028, and for a few members in the 3000 band, names have no _FUNC suffix.
    /// Anything that matches names as text, such as Enum.Parse or the JSON parser, must use each
    /// exact spelling as shown.
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_KICK_OUT")]
    LSSPROTO_KICK_OUT = 4004,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_PAY_LUA")]
    LSSPROTO_PAY_LUA = 4005,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_RISK_CONTROL")]
    LSSPROTO_RISK_CONTROL = 4006,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_PLAYER_EFFECT")]
    LSSPROTO_PLAYER_EFFECT = 4007,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_NEWCOMER_7DAY")]
    LSSPROTO_NEWCOMER_7DAY = 4008,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_DUNGEON_ENTER")]
    LSSPROTO_DUNGEON_ENTER = 4009,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_PET_SACRIFICE")]
    LSSPROTO_PET_SACRIFICE = 4010,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_BOX_FRUITY")]
    LSSPROTO_BOX_FRUITY = 4011,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_GEM_FUNCTION")]
    LSSPROTO_GEM_FUNCTION = 4012,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_SELECT_BOSS_BOX")]
    LSSPROTO_SELECT_BOSS_BOX = 4013,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_FAMILY_TRIAL")]
    LSSPROTO_FAMILY_TRIAL = 4014,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_FAMILY_BRAWL")]
    LSSPROTO_FAMILY_BRAWL = 4015,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_FAMILY_REDPACK")]
    LSSPROTO_FAMILY_REDPACK = 4016,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_NEWYEARSDAY2025")]
    LSSPROTO_NEWYEARSDAY2025 = 4017,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_BATTLE_UPLOAD")]
    LSSPROTO_BATTLE_UPLOAD = 4018,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_LOGIN_SWITCH")]
    LSSPROTO_LOGIN_SWITCH = 4019,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_BRAWL_RANK")]
    LSSPROTO_BRAWL_RANK = 4020,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_BROADCAST_ROOM")]
    LSSPROTO_BROADCAST_ROOM = 4021,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_LEGACYOFTHELOST")]
    LSSPROTO_LEGACYOFTHELOST = 4022,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_TRADE_BANK")]
    LSSPROTO_TRADE_BANK = 4023,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_LUCK_ROCKETS")]
    LSSPROTO_LUCK_ROCKETS = 4024,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_PLAYER_ACOUSTIC")]
    LSSPROTO_PLAYER_ACOUSTIC = 4025,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_PET_POTENTIAL")]
    LSSPROTO_PET_POTENTIAL = 4026,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_SHOVEL_TREASURE")]
    LSSPROTO_SHOVEL_TREASURE = 4027,
    /// <summary>
    /// 4028 is the highest value of the 4000 band, which runs from 4000 with no gaps (29 members).
    /// The next member in the text belongs to the lower 3000 band.
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_OFFLINE_TRADE")]
    LSSPROTO_OFFLINE_TRADE = 4028,
    /// <summary>
    /// Neither 3000 nor 3005 has a member, so this band runs 3001 to 3004 and then 3006 to 3041, 40
    /// members in all.
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_AUCTIONHOUSE_FUNC")]
    LSSPROTO_AUCTIONHOUSE_FUNC = 3001,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_RED_POINT_FUNC")]
    LSSPROTO_RED_POINT_FUNC = 3002,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_ITEM_LIST_FUNC")]
    LSSPROTO_ITEM_LIST_FUNC = 3003,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_FIX_POS_FUNC")]
    LSSPROTO_FIX_POS_FUNC = 3004,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_LOCK_FUNC")]
    LSSPROTO_LOCK_FUNC = 3006,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_FIX_DUNGEON_FUNC")]
    LSSPROTO_FIX_DUNGEON_FUNC = 3007,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_MONSTER_BREED_FUNC")]
    LSSPROTO_MONSTER_BREED_FUNC = 3008,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_PET_UPSTAR_FUNC")]
    LSSPROTO_PET_UPSTAR_FUNC = 3009,
    /// <summary>
    /// Enum.Parse is case-sensitive unless ignoreCase is passed, so this member must be given with
    /// its mixed-case "Mutation" exactly as written in order to parse.
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_PET_Mutation_FUNC")]
    LSSPROTO_PET_Mutation_FUNC = 3010,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_LAYERBOX_FUNC")]
    LSSPROTO_LAYERBOX_FUNC = 3011,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_REPAIRBATTLE_FUNC")]
    LSSPROTO_REPAIRBATTLE_FUNC = 3012,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_CLIENTLIMIT_FUNC")]
    LSSPROTO_CLIENTLIMIT_FUNC = 3013,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_EASTEREGG_FUNC")]
    LSSPROTO_EASTEREGG_FUNC = 3014,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_AUTOBATTLE_FUNC")]
    LSSPROTO_AUTOBATTLE_FUNC = 3015,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_JOBSWITCH_FUNC")]
    LSSPROTO_JOBSWITCH_FUNC = 3016,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_FLASHSALE_FUNC")]
    LSSPROTO_FLASHSALE_FUNC = 3017,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_PETBOND_FUNC")]
    LSSPROTO_PETBOND_FUNC = 3018,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_FLASHLIMIT_FUNC")]
    LSSPROTO_FLASHLIMIT_FUNC = 3019,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_SELECT_PET_WINDOWS_FUNC")]
    LSSPROTO_SELECT_PET_WINDOWS_FUNC = 3020,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_CODE_PET_WINDOWS_FUNC")]
    LSSPROTO_CODE_PET_WINDOWS_FUNC = 3021,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_FIVE_CHAR_DRAW_FUNC")]
    LSSPROTO_FIVE_CHAR_DRAW_FUNC = 3022,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_PET_EQUIP_FUNC")]
    LSSPROTO_PET_EQUIP_FUNC = 3023,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_EQUIP_FORCE_FUNC")]
    LSSPROTO_EQUIP_FORCE_FUNC = 3024,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_DUR_REPAIRE_FUNC")]
    LSSPROTO_DUR_REPAIRE_FUNC = 3025,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_FAMILY_BATTLE_FUNC")]
    LSSPROTO_FAMILY_BATTLE_FUNC = 3026,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_CHOOSE_PET_FUNC")]
    LSSPROTO_CHOOSE_PET_FUNC = 3027,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_BLINDBOX_FUNC")]
    LSSPROTO_BLINDBOX_FUNC = 3028,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_PET_RIDE_FUNC")]
    LSSPROTO_PET_RIDE_FUNC = 3029,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_PETEXPPOTION_FUNC")]
    LSSPROTO_PETEXPPOTION_FUNC = 3030,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_PET_RESETBASE_FUNC")]
    LSSPROTO_PET_RESETBASE_FUNC = 3031,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_PRAY_FUNC")]
    LSSPROTO_PRAY_FUNC = 3032,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_MONSTERTOWER_FUNC")]
    LSSPROTO_MONSTERTOWER_FUNC = 3033,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_CURRENCY_EXCHANGE_FUNC")]
    LSSPROTO_CURRENCY_EXCHANGE_FUNC = 3034,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_MAP_UPDATE_FUNC")]
    LSSPROTO_MAP_UPDATE_FUNC = 3035,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_ONLINE_INFO_FUNC")]
    LSSPROTO_ONLINE_INFO_FUNC = 3036,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_TASK_WARP_FUNC")]
    LSSPROTO_TASK_WARP_FUNC = 3037,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_FLURRYPK_BATTLE_FUNC")]
    LSSPROTO_FLURRYPK_BATTLE_FUNC = 3038,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_FLURRYPK_RANK")]
    LSSPROTO_FLURRYPK_RANK = 3039,
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_SET_SPECIAL_FLAG")]
    LSSPROTO_SET_SPECIAL_FLAG = 3040,
    /// <summary>
    /// 3041 ends the 3000 band. No values are used between 3041 and 4000, or between 4028 and
    /// 10000000.
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("LSSPROTO_USE_CURRENCY_TIP")]
    LSSPROTO_USE_CURRENCY_TIP = 3041,
    /// <summary>
    /// The last band starts at ten million and needs four varint bytes per value, for example
    /// 10000000 encodes as 0x80 0xAD 0xE2 0x04. It still fits easily within the int range, whose
    /// maximum is 2147483647.
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("SERVER_HEARTBEAT")]
    SERVER_HEARTBEAT = 10000000,
    /// <summary>
    /// Every member from 10000000 up starts with SERVER_, and no member below it does. A check by
    /// name prefix and a check by value &gt;= 10000000 therefore pick out the same seven members.
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("SERVER_OTHERMSG")]
    SERVER_OTHERMSG = 10000001,
    [Google.Protobuf.Reflection.OriginalNameAttribute("SERVER_ENCRYPTIONDATA")]
    SERVER_ENCRYPTIONDATA = 10000002,
    [Google.Protobuf.Reflection.OriginalNameAttribute("SERVER_BROADCASTENCRYPTIONDATA")]
    SERVER_BROADCASTENCRYPTIONDATA = 10000003,
    [Google.Protobuf.Reflection.OriginalNameAttribute("SERVER_FD_CLOSE")]
    SERVER_FD_CLOSE = 10000004,
    [Google.Protobuf.Reflection.OriginalNameAttribute("SERVER_DECRYPTIONDATA")]
    SERVER_DECRYPTIONDATA = 10000005,
    /// <summary>
    /// As the highest value, 10000006, this is the last member that Enum.GetValues returns,
    /// whatever order later additions appear in the text.
    /// </summary>
    [Google.Protobuf.Reflection.OriginalNameAttribute("SERVER_BROADCASTDECRYPTIONDATA")]
    SERVER_BROADCASTDECRYPTIONDATA = 10000006,
}
