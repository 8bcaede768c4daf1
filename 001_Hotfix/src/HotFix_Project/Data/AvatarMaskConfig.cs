/*
 * Draws a player's head icon and then, only when the icon changes, picks a mask and outline sprite
 * from a table of ID ranges. DrawAvatarMask sets the icon through the hotfix resource manager
 * first, and compares the sprites before and after to decide whether the mask needs redoing.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
///
/// 玩家頭像ID解析需要用到的配置
/// 
/// </summary>
[CreateAssetMenu(fileName = "AvatarMaskConfig", menuName = "Config/UI/AvatarMaskConfig")]
public class AvatarMaskConfig : ScriptableObject
{
    /// <summary>
    /// 头像遮罩
    /// </summary>
    [System.Serializable]
    public struct AvatarMask
    {
        //ID范围
        public int minID;
        /// <summary>
        /// Both bounds are inclusive. The uint ID is compared to these ints as long values, so a
        /// negative minID still works.
        /// </summary>
        public int maxID;
        //遮罩
        public Sprite mask;
        //边框
        public Sprite outline;
    }

    public AvatarMask[] avatarMaskList;

    /// <summary>
    /// 绘制头像遮罩
    /// </summary>
    /// <param name="avatarImage">玩家头像</param>
    /// <param name="avatarID">玩家头像ID</param>
    /// <param name="mask">遮罩显示</param>
    /// <param name="outline">遮罩边框显示</param>
    public void DrawAvatarMask(Image avatarImage, uint avatarID, Image mask, Image outline)
    {
        //记录原始头像
        Sprite oldSprite = avatarImage.sprite;
        //绘制玩家头像
        Manager<ResourceManagerHotfix>.Instance.SetPlayerHeadIcon(avatarImage, avatarID);
        //头像发生变化
        if (oldSprite == null || avatarImage.sprite != oldSprite)
        {
            // If the icon sprite did not change, the mask and outline are left as they are.
            // Clearing them first lets the null check below detect that no range matched.
            mask.sprite = null;
            outline.sprite = null;
            // The first matching entry wins. For example, with ranges 1000–1999 and 1500–1600, ID
            // 1550 uses the first entry.
            for (int i = 0; i < this.avatarMaskList.Length; i++)
            {
                //找到遮罩
                if (avatarID >= this.avatarMaskList[i].minID && avatarID <= this.avatarMaskList[i].maxID)
                {
                    mask.sprite = this.avatarMaskList[i].mask;
                    outline.sprite = this.avatarMaskList[i].outline;
                    mask.enabled = true;
                    outline.enabled = true;
                    break;
                }
            }
            //没有头像遮罩
            if (mask.sprite == null)
            {
                mask.enabled = false;
                outline.enabled = false;
            }
        }
    }
}
