/*
 * Manages the display objects for each character layer around a base character object and keeps
 * their draw order. A layer object is found as a sibling under the character's parent named after
 * its ECharacterLayer value, or is created on demand. Each layer sits in a slot of a symmetric
 * array centred on the base character, (int)layer times (int)direction away from the centre.
 * SpriteRenderer mode turns the slot into a z offset; UI mode turns it into a sibling index
 * relative to the nearest occupied slot.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

internal class CharacterLayerCtrl
{
    /// <summary>
    /// Z spacing per slot in SpriteRenderer mode: a slot 3 away from the centre sits 0.003 units
    /// from the base layer.
    /// </summary>
    private const float LayerDistance = 0.001f;

    //各个层级
    private Dictionary<ECharacterLayer, GameObject> dicAllDisplayers;

    //此数组的意义用先索引指向对应层级的动画根节点，0号索引为基础层的动画。
    //具体实现：aryAllDisplayers的有效数据实际是等长的两段，中间偏移一位为基础层动画。
    //例如：1指向为头盔层动画；-1指向为脚的动画；
    //使用此数组，主要使用了数组快速遍历的特性，要求是对象有效的情况下，随时保证数据的更新，数据本身不能有任何空洞。
    private Transform[] aryAllDisplayers;
    /// <summary>
    /// Slot of the base character, equal to the number of enum values minus one.
    /// </summary>
    private int indexOffset;

    private ERenderSysMode renderModel;
    private Transform parentTransform;

    public CharacterLayerCtrl(GameObject characterGameObject, ERenderSysMode renderModel)
    {
        this.renderModel = renderModel;

        //获取所有的层级
        Array aryType = Enum.GetValues(typeof(ECharacterLayer));
        dicAllDisplayers = new Dictionary<ECharacterLayer, GameObject>();
        dicAllDisplayers.Add(ECharacterLayer.Character, characterGameObject);

        parentTransform = characterGameObject.transform.parent;

        foreach (ECharacterLayer layer in aryType)
        {
            if (layer == ECharacterLayer.Character)
            {
                continue;
            }

            //挂载动画的父物体的子物体名称必须是枚举名称
            Transform tempTransform = parentTransform.Find(layer.ToString());
            if (tempTransform != null)
            {
                // Found layers start hidden and are shown when GetDisplayer asks for them.
                tempTransform.gameObject.SetActive(false);
                dicAllDisplayers.Add(layer, tempTransform.gameObject);
            }
        }

        //初始化动画数组
        int math = aryType.Length - 1;
        indexOffset = math;
        math *= 2;
        math += 1;
        aryAllDisplayers = new Transform[math];

        //给基础动画赋值
        aryAllDisplayers[indexOffset] = characterGameObject.transform;
        characterGameObject.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// 获取具体层级的显示对象
    /// </summary>
    /// <param name="layer"></param>
    /// <param name="direction">层级方向，默认为正面。此参数只对UI渲染模式有效果</param>
    /// <returns></returns>
    public GameObject GetDisplayer(ECharacterLayer layer, ECharacterLayerDirection direction)
    {
        GameObject tempDisplayer = null;
        //从字典获取现有数据
        if (dicAllDisplayers.TryGetValue(layer, out tempDisplayer))
        {
            tempDisplayer.SetActive(true);
        }
        else
        {
            //获取父节点下挂在的层级
            string layerName = layer.ToString();
            if (parentTransform != null)
            {
                Transform tempTransform = parentTransform.Find(layerName);
                if (tempTransform != null)
                {
                    tempDisplayer = tempTransform.gameObject;
                }
            }

            //此父节点下未记录的层级
            if (tempDisplayer == null)
            {
                // A layer not found under the parent is created there, with a SpriteRenderer, or
                // in UI mode with an Image that takes raycasts only for the Ride layer.
                if (renderModel == ERenderSysMode.SpriteRenderer)
                {
                    tempDisplayer = new GameObject(layerName, typeof(SpriteRenderer));
                }
                else
                {
                    tempDisplayer = new GameObject(layerName);

                    Image img = tempDisplayer.AddComponent<Image>();
                    img.raycastTarget = layer == ECharacterLayer.Ride;
                }

                tempDisplayer.transform.SetParent(parentTransform);
            }

            //都不存在做记录后返回
            dicAllDisplayers.Add(layer, tempDisplayer);
        }

        UpdateDisplayerSort(layer, direction);
        return tempDisplayer;
    }

    /// <summary>
    /// 更新层级渲染顺序
    /// </summary>
    /// <param name="layer"></param>
    /// <param name="direction"></param>
    public void UpdateDisplayerSort(ECharacterLayer layer, ECharacterLayerDirection direction)
    {
        GameObject tempDisplayer = null;
        if (!dicAllDisplayers.TryGetValue(layer, out tempDisplayer))
        {
            Debug.LogError("还没有：" + layer.ToString() + "层显示对象，请先创建后再来调用此方法！");
            return;
        }

        //先替换外部数组位置，保证数据有效
        int index = (int)layer + indexOffset;
        aryAllDisplayers[index] = null;
        index = -(int)layer + indexOffset;
        aryAllDisplayers[index] = null;

        //原有修改Order 重导致大量计算，
        //通过数组自行维护，层级关系 相对排到数组开头的：原Order为负数，相对排到数组尾端的层级：原Order为正

        //先计算其对应下标
        int math = (int)layer * (int)direction;
        // For example, layer value 2 with direction value -1 gives math -2, slot indexOffset-2,
        // and in SpriteRenderer mode z = 0.002.
        int layerIndex = math + indexOffset;

        //替换层级对应数组位置
        Transform targetTf = tempDisplayer.transform;
        aryAllDisplayers[layerIndex] = targetTf;

        if (renderModel == ERenderSysMode.SpriteRenderer)
        {
            //sprite渲染直接变动z轴
            targetTf.localPosition = new Vector3(0, 0, -math * LayerDistance);
        }
        else
        {
            targetTf.localPosition = Vector3.zero;
            int siblingIndex = targetTf.GetSiblingIndex();

            bool isAdjusted = false;
            //先检查后侧
            for (int i = layerIndex + 1, max = aryAllDisplayers.Length; i < max; i++)
            {
                Transform display = aryAllDisplayers[i];
                if (display != null)
                {
                    int nextSibling = display.GetSiblingIndex();
                    if (siblingIndex > nextSibling)
                    {
                        //当前序号比后一个序号大，相对后面的对象序号更大
                        targetTf.SetSiblingIndex(display.GetSiblingIndex());
                    }

                    isAdjusted = true;
                    break;
                }
            }

            // The nearest earlier slot is used only when no later slot is occupied; this object
            // moves just behind it if it now comes before it.
            if (!isAdjusted)
            {
                for (int i = layerIndex - 1; i >= 0; i--)
                {
                    Transform display = aryAllDisplayers[i];
                    if (display != null)
                    {
                        int nextSibling = display.GetSiblingIndex();
                        if (siblingIndex < nextSibling)
                        {
                            //当前序号比后一个序号小，相对前面的对象序号更小
                            targetTf.SetSiblingIndex(display.GetSiblingIndex() + 1);
                        }

                        isAdjusted = true;
                        break;
                    }
                }
            }
        }
    }

    public void Destroy()
    {
        // Only drops references and leaves the layer GameObjects in place; a second call returns
        // at once.
        if (dicAllDisplayers == null)
        {
            return;
        }

        dicAllDisplayers = null;
        aryAllDisplayers = null;
        parentTransform = null;
    }
}
