/*
 * On mobile, a Cancel button press opens a confirm box whose confirm action quits the application.
 */
using UnityEngine;

public class QuitGameOnCancel : MonoBehaviour
{
    void Update()
    {
        if (Input.GetButtonDown("Cancel") && Application.isMobilePlatform)
        {
            Manager<NotifyManager>.Instance.ShowMessageBox("确认退出游戏吗？", "退出游戏", () =>
                    {
                        CommonUtils.QuitApplication();
                    }, "", "", MessageBoxType.Confirm);
        }
    }
}
