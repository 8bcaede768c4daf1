/// <summary>
/// 整包下载配置（通用配置 commonData.downloadPackage 的内容）
/// </summary>
public class DownloadPackage
{
}
