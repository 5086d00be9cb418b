using System;

/// <summary>
/// What the buy tip offers: the row (baseId), its name, text and cell, the price in which currency,
/// whether the count can be changed, and what runs once it is bought.
/// </summary>
public class TipBuyVo
{
    public int baseId;
    public Currency currency;
    public int price;
    public CommonCellData originData;
    public string name;
    public string content;
    public bool isChangeNum;
    public Action onSuccess;
}
