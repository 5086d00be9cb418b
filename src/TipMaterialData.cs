/*
 * Holds the settings for a material-selection list: tab name, material data, per-entry selected
 * counts, cell size, a name flag, a limit, and two optional delegates. The delegates give a filter
 * or a selection cap when a bottom cell is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class TipMaterialData
{
    /// <summary>
    /// Returns a predicate for the clicked cell, used to filter the materials.
    /// </summary>
    public delegate Predicate<CommonCellData> MaterialClickFilter(CommonCellData d);/// 点击底部集合cell时筛选过滤器

    /// 点击底部集合cell时 限制选中数量
    public delegate int MaterialClickSelectedLimitNum(CommonCellData d);

	public string tabName;
	public List<CommonCellData> dataList;  // 需要的材料总数
	/// <summary>
	/// Indexed in step with dataList: sldNum[i] is the selected count for dataList[i].
	/// </summary>
	public int[] sldNum = null; // 已选择材料数
	public int cellWidth = 120;// 材料格子宽度
	public int cellHeight = 120;// 材料格子高度
	public bool isName = false;
	public int limit = 0;
    public MaterialClickFilter OnMaterialClickFilter;
    /// 点击底部集合cell时 限制选中数量
    public MaterialClickSelectedLimitNum OnMaterialClickSelectedLimitNum;
    /// <summary>
    /// 材料选择列表
    /// </summary>
    /// <param name="name">TAB名称</param>
    /// <param name="data">数据</param>
    /// <param name="sld">默认0</param>
    /// <param name="cellWidth">默认120</param>
    /// <param name="cellHeight">默认120</param>
    /// <param name="isName">默认false</param>
    public TipMaterialData(string name, List<CommonCellData> data, int[] sld = null, int cellWidth = 120, int cellHeight = 120, bool isName = false)
	{
		tabName = name;
		dataList = data;
		// Without sld, a zeroed array the same length as dataList is created, so data must not be
		// null in that case. A given sld is used as passed, and its length is not checked against
		// dataList.
		if (sld == null)
		{
			sldNum = new int[dataList.Count];
			for (int i = 0; i < sldNum.Length; i++)
			{
				sldNum[i] = 0;
			}
		}
		else
		{
			sldNum = sld;
		}
		this.cellWidth = cellWidth;
		this.cellHeight = cellHeight;
		this.isName = isName;
	}

}
