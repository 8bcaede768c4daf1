using UnityEngine;

/// <summary>
/// 猛犸商店数据模型
/// </summary>
public class MammothDataMode
{
    /// <summary>
    /// 免死符功能可请求的次数(及剩余次数)
    /// </summary>
    public int helpCount = 0;
    /// <summary>
    /// 保护伙伴功能可请求的次数(及剩余次数)
    /// </summary>
    public int protectPetCount = 0;
    /// <summary>
    /// 猛犸来袭倒计时(单位为秒)
    /// </summary>
    public float residueTime = 0f;
    /// <summary>
    /// Always nine slots. GoodsItem is a struct, so an unfilled slot holds default values (goodsId
    /// 0, name null), never a null entry.
    /// </summary>
    public GoodsItem[] goodsInfo = new GoodsItem[9];

    /// <summary>
    /// 援助价格搜集的属性 参见ASSIST_PAY_ATTRI_TYPE
    /// </summary>
    public int[] attrbute;
    /// <summary>
    /// 搜集的宝物类型及ID
    /// </summary>
    public int[] petIds;
    /// <summary>
    /// Stays null until assigned. Its two dimensions are not fixed here.
    /// </summary>
    public int[,] lvAndTrans;

    /// <summary>
    /// These four values and RewardValue start at zero. Nothing in this class derives one from
    /// another.
    /// </summary>
    public float allFightValue;
    public float allRewardValue;
    public float exRewardValue;
    public float curRewardValue;
    /// <summary>
    /// 能否收获补偿（若已收获不可再收获)
    /// </summary>
    public int beGetReward;
    public float RewardValue;
    /// <summary>
    /// 送货时间(单位：秒)
    /// </summary>
    public float sendGoodsTime;
    /// <summary>
    /// 主线任务激活时间
    /// </summary>
    public float mainTime;
    /// <summary>
    /// 物流状态 (-1 未知 1 顺利  2 停滞  3 严重)
    /// </summary>
    public int freightState = -1;

    /// <summary>
    /// 折扣商品
    /// </summary>
    public struct GoodsItem
    {
        /// <summary>
        /// 物品ID
        /// </summary>
        public int goodsId;
        /// <summary>
        /// 是否 0 未装备 1装备
        /// </summary>
        public int equip;
        /// <summary>
        /// 物品名称
        /// </summary>
        public string name;
        public int aniId;
        public string getType;
        public int price;
        public string spiritDes;
    }
}
