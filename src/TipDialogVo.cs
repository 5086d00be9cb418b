/*
 * Carries the content, labels, layout and callbacks for TipDialog and TipDialogTop. Empty strings
 * select the dialogs' default labels, and enterContent, icon and num feed the rich enter button
 * for the RICH type.
 */
using System;
using UnityEngine;

public class TipDialogVo
{
    public string title = string.Empty;

    public string content = string.Empty;

    public TipDialogVoType type;

    public bool isAnswer;

    public Action onCancel;

    public Action onEnter;

    public bool isHidCancel;

    public string enterBtnName = string.Empty;

    public string cancelBtnName = string.Empty;

    public TextAnchor align = TextAnchor.MiddleCenter;

    public bool isClickBackClose = true;

    public string enterContent = string.Empty;

    public string icon = string.Empty;

    public string num = string.Empty;
}
