/*
 * Data shapes for the customer service entry and its grouped buttons. ServiceMain and
 * CustomerService values reach DataCenterHotfix when they are assigned through CommonData's
 * setters.
 */
using System.Collections.Generic;

/// <summary>
/// 客服入口配置
/// </summary>
public class ServiceMain
{
    public string url; //跳转网址
    public string key;
    public string uin;
}

public class CustomerService
{
    public bool showBtn;
    public List<CustomerServiceItem> list;
}

public class CustomerServiceItem
{
    public int GroupId;
    public string GroupName;
    public string GroupIcon;
    public int GroupType;
    public string GroupUrl;
    public string GroupShow; //页面显示哪一个客服二维码
    public string GroupTipIcon; //客服按钮Icon
    public string GroupTipType; //客服按钮展示逻辑，跳转、复制文案
    public int GroupCustomer;
    public string GroupKey;
    public string GroupUin;
    public string IosKey;
}
