/*
 * Horizontal marquee for one broadcast. InitTextMove writes "speaker：message" into the given Text
 * and/or LinkImageText, parks it past the mask's right edge and polls TxtMove with
 * InvokeRepeating. Each tick moves it left by speed × deltaTime. When it fully leaves the left
 * side, a pass is counted and it restarts from the right. After talkCount passes, StopMove cancels
 * polling and calls the finish callback. If both components are given, the LinkImageText is the
 * one moved.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class TextMove : MonoBehaviour
{
    public float speed = 50; //设置文本移动的速度
    private RectTransform maskRec;
    private RectTransform showMsgTxtrec;
    private Transform showMsgTxtTran;
    private float localX;
    private float localY;
    private float localZ;
    private float txtWidth;
    private int msgCount = 3;
    private int nowCount = 0;

    private bool isMove;
    private Action moveOverCallBack;

    public void InitTextMove(BroadcastMsg broadcastMsg, RectTransform _maskRec, Action _moveOverCallBack, LinkImageText linkImageText = null, Text _showMsgTxt = null)
    {
        isMove = true;
        nowCount = 0;
        // A talkCount of 0 or 1 both give a single pass, because the check is nowCount >= msgCount
        // after the first exit.
        msgCount = broadcastMsg.talkCount;
        maskRec = _maskRec;
        if (_showMsgTxt)
        {
            if (string.IsNullOrEmpty(broadcastMsg.talker))
            {
                _showMsgTxt.text = broadcastMsg.talkmsg;
            }
            else
            {
                _showMsgTxt.text = broadcastMsg.talker + "：" + broadcastMsg.talkmsg;
            }

            showMsgTxtrec = _showMsgTxt.transform.GetComponent<RectTransform>();
            showMsgTxtTran = _showMsgTxt.transform;
        }

        // At least one of the two components must be passed; otherwise showMsgTxtTran is null and
        // the position read below throws.
        if (linkImageText)
        {
            if (string.IsNullOrEmpty(broadcastMsg.talker))
            {
                linkImageText.text = broadcastMsg.talkmsg;
            }
            else
            {
                linkImageText.text = broadcastMsg.talker + "：" + broadcastMsg.talkmsg;
            }
            showMsgTxtrec = linkImageText.transform.GetComponent<RectTransform>();
            showMsgTxtTran = linkImageText.transform;
        }

        moveOverCallBack = _moveOverCallBack;
        // The repeat interval is this frame's deltaTime, captured once. Each tick still moves by
        // the deltaTime current at that call.
        InvokeRepeating(nameof(StarMove), 0f, Time.deltaTime);
        localY = showMsgTxtTran.localPosition.y;
        localZ = showMsgTxtTran.localPosition.z;
        // Starts 20 units beyond the mask's width, at y 0.
        showMsgTxtrec.anchoredPosition = new Vector2(maskRec.rect.width + 20, 0);
    }

    void StarMove()
    {
        TxtMove();
    }

    public void StopMove()
    {
        CancelInvoke(nameof(StarMove));
        isMove = false;
        // The callback runs on every StopMove call, including calls from outside.
        moveOverCallBack?.Invoke();
    }

    void TxtMove()
    {
        if (speed != 0 && isMove)
        {
            txtWidth = showMsgTxtrec.rect.width;
            // Example: a 400-wide text counts a pass once x drops below -400.
            if (showMsgTxtrec.anchoredPosition.x < -txtWidth)
            {
                nowCount++;
                if (nowCount >= msgCount)
                {
                    StopMove();
                    return;
                }

                showMsgTxtrec.anchoredPosition = new Vector2(maskRec.rect.width + 20, 0);
            }

            localX = showMsgTxtTran.localPosition.x - speed * Time.deltaTime;
            // Moves through localPosition, keeping the y and z captured at init, while resets use
            // anchoredPosition.
            showMsgTxtTran.localPosition = new Vector3(localX, localY, localZ);
        }
    }
}
