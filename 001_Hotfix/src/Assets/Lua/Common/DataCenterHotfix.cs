/*
 * Holds client-wide configuration and login data in one singleton. The wrapper classes in this
 * file (CommonData, LoginCommonData) have property setters that do not fill their own backing
 * fields. Instead they forward each assigned value to the matching field on
 * DataCenterHotfix.Instance. Assigning to those wrappers is therefore how the singleton gets
 * populated. The server list and verification data are static, so they live outside the singleton
 * instance.
 */
using System.Collections.Generic;

/// <summary>
/// 数据中心
/// </summary>
public class DataCenterHotfix : Singleton<DataCenterHotfix>
{
    /// <summary>
    /// Wrapper whose CommonData setters push values into the fields below.
    /// </summary>
    public Common commonData;

    public CustomerService customerService;


    public ServiceMain serviceMain;

    public DownloadPackage downloadPackage;


    /// <summary>
    /// Filled when HotfixConfig.list is assigned. It starts as an empty list, so it reads as empty
    /// rather than null until something assigns it.
    /// </summary>
    public List<HotfixConfigItem> hotFixList = new List<HotfixConfigItem>();

    public string shieldAppKey;

    /// <summary>
    /// Filled through the LoginCommonData.Account setter. The initial empty list is replaced, not
    /// appended to.
    /// </summary>
    public List<SignInRole> Account = new List<SignInRole>();
    public List<GameServerGroupInfo> ListLoginServer;
    /// <summary>
    /// Static members are shared by the type, not stored on the singleton instance.
    /// </summary>
    public static GameServerList serverList;
    public static VerifyServer verifyServer;
    public static int GameGuardState;
    public bool Success = false;
}

public class Common
{
    public CommonData data;
}

public class CommonData
{
    public HotfixConfig hotfixConfig;

    ServiceMain ServiceMain;

    public ServiceMain serviceMain
    {
        get { return ServiceMain; }
        set
        {
            // The value goes to the singleton, not to the ServiceMain backing field above.
            DataCenterHotfix.Instance.serviceMain = value;
        }
    }


    CustomerService CustomerService;

    public CustomerService customerService
    {
        get { return CustomerService; }
        set
        {
            DataCenterHotfix.Instance.customerService = value;
        }
    }


    DownloadPackage DownLoadPackage;

    public DownloadPackage downloadPackage
    {
        get { return DownLoadPackage; }
        set
        {
            DataCenterHotfix.Instance.downloadPackage = value;
        }
    }

    string ShieldAppKey;

    public string shieldAppKey
    {
        get { return ShieldAppKey; }
        set
        {
            DataCenterHotfix.Instance.shieldAppKey = value;
        }
    }
}

public class LoginCommonData
{
    List<SignInRole> account;


    public List<SignInRole> Account
    {
        get { return account; }
        set
        {
            // Singleton<DataCenterHotfix>.Instance is the same static member as
            // DataCenterHotfix.Instance, so this targets the same object the CommonData setters
            // write to.
            Singleton<DataCenterHotfix>.Instance.Account = value;
        }
    }

    List<GameServerGroupInfo> listLoginServer;

    public List<GameServerGroupInfo> ListLoginServer
    {
        get { return listLoginServer; }
        set
        {
            Singleton<DataCenterHotfix>.Instance.ListLoginServer = value;
        }
    }
}

public class GETPHONE
{
    public int state;
    public string phone;
}

public class OperationAccount
{
    public int state;
    public string msg;
    public string name;
    public string pass;
    public SignInRole[] roles;
}

public class GameServerList
{
    /// <summary>
    /// Null until a list is assigned.
    /// </summary>
    public List<GameServerGroupInfo> ListServer = null;
}

public class GameGate
{
    public int port { set; get; }
    public int connect_count { set; get; }
}

public class GameServerGroupInfo
{
    public int GroupId;          //服务器组ID
    public string GroupName;     //服务器组名
    public int GatePort; //客户端连接网关服务端口号
    public List<GameServerInfo> Servers = null; //服务器列表
    public int index; //排序顺序
}

public class GameServerInfo
{
    public string yunCengGroup; //所在的云层中心组   
    public string host;
    public int port;
    public string name; //游戏服务器名
    public int hot; //火爆度
    public int online; //在线
    public int index; //排序顺序
    public int serverid; //服务器ID
    public int mobiFlag; //服务器标识，0：正式服，1：测试服，2:评审服， 3：app上架小窗口，3即可审核，也可以进入游戏，4：app评审服（登录窗口不在显示，但后台存在）
}
