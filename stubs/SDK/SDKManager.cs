// Stand-in for the platform sign-in SDK bridge (channel SDKs are native plug-ins, not in this repository).
// Without an SDK the game runs as the plain channel: channel id 0 and no sub-channel, which is what the
// account web forms (NetManager.GetWWWFrom, RegisterAccount) send.
public static class SDKManager
{
    /// <summary>The channel the build was made for (0: no SDK).</summary>
    public static int CurChanelId { get; set; }

    /// <summary>The sub-channel (promotion) flag the SDK reports; empty without an SDK.</summary>
    public static string SubChannelFlag { get; set; } = "";
}
