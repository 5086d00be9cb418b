/*
 * Shows the result of a lucky draw, either a single draw or a ten-draw, and offers to draw again.
 * UpdateUI reads "type", "data" and an optional "OnClickAction" from the dictionary. Type 0 fills
 * one cell, and any other value fills the ten-cell layout. Update watches the effect animator and
 * disables it once its current state passes 90%. OnClickConfirm checks crystals or free draws
 * against the matching cost, calls back with the type, and closes in every case.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class TipLuckyGameAwardsController : UIViewController<Dictionary<string,object>>
{
    [SerializeField]
    private LuckyGameTipCell CellOne;

    [SerializeField]
    private GameObject obj_one;


    [SerializeField]
    private LuckyGameTipCell[] cellTen;

    [SerializeField]
    private GameObject obj_ten;

    [SerializeField]
    private RectTransform fxContainer;//放fx的Transform

    private bool isAnimationComplete = false;//动画是否播放完毕
    [SerializeField]
    private Animator fx_animator;

    [SerializeField]
    private AudioClip[] audios;

    private int type = 0;//0  单次抽取  1 十连抽取
    private Action<int> actionBuyCount;//十连抽响应
    protected override void Awake()
    {
        base.Awake();
    }

    private void Start()
    {
        // Plays the first clip as the view starts, so audios must hold at least one clip.
        BaseISingleton<Common.SoundManager>.I.PlayKeySound2D(audios[0]);
    }

    private void Update()
    {

        // isAnimationComplete is set once, so after the animator passes 0.9 of its first-layer
        // state it is disabled and no longer checked.
        if (!isAnimationComplete)
        {
            if (fx_animator != null)
            {
                if (fx_animator.GetCurrentAnimatorStateInfo(0).normalizedTime >= 0.9f)
                {
                    isAnimationComplete = true;
                    fx_animator.enabled = false;
                }
            }
        }
    }

    public override void UpdateUI()
    {
        base.UpdateUI();
        type = (int)Data["type"];
        List<LuckyGameTipCellVo> availableAwards = (List<LuckyGameTipCellVo>)Data["data"];
        if (Data.ContainsKey("OnClickAction"))
        {
            actionBuyCount = (Action<int>)Data["OnClickAction"];
        }
        if (type == 0)
        {
            obj_one.SetActive(true);
            obj_ten.SetActive(false);
            CellOne.Data = availableAwards[0];
            fxContainer.SetLocalPositionY(182.57f);
        }
        else
        {
            obj_ten.SetActive(true);
            obj_ten.GetComponent<RectTransform>().SetLocalPositionY(24.6f);
            obj_one.SetActive(false);
            // Cells past the award count keep whatever data they had, and awards beyond the number
            // of cells are not shown.
            for (int i = 0; i < cellTen.Length; i++)
            {
                if (i < availableAwards.Count)
                {
                    cellTen[i].Data = availableAwards[i];
                }
            }
        }
    }

    void OnDestroy()
    {
        actionBuyCount = null;

    }

    public void OnClickConfirm()
    {
        int cost = 0;
        string tip = string.Empty;
        bool canBuy = false;
        switch (type)
        {
            case 0:
                cost = LuckyGameController.Instance.costOne;
                tip = Language.Get(179);
                break;
            case 1:
                cost = LuckyGameController.Instance.costTen;
                tip = Language.Get(180);
                break;
        }
        // A remaining free draw allows the draw regardless of the crystal cost.
        canBuy = DataPort.user.GetUser().spar >= cost || LuckyGameController.Instance.freeCount> 0;
        if (canBuy)
        {
            // Without a callback, nothing is bought, but the view still closes below.
            if (actionBuyCount != null)
            {
                actionBuyCount(type);
            }

        }
        else
        {
            //弹框提示水晶不足
            DataPort.tip.ViewSys(Language.Get(181));
        }

        MainController.CloseUI(typeof(TipLuckyGameAwards).Name);
    }

    public void OnClickCanel()
    {
        MainController.CloseUI(typeof(TipLuckyGameAwards).Name);
    }
}
