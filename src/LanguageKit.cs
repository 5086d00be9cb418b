using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using AssetBundles;
using SimpleSQL;

public class LanguageKit{
	//系统语言类型
	private static int _langColumn = -1;
	private static string _lang = "zh_hans";
	public static string Lang{
		get{
			// Detection from the saved choice or system language runs only when _lang is empty.
			// The initial value skips it.
			if(_lang.Equals(string.Empty)){
				string getLang = PlayerPrefs.GetString("user_lang");
				if(getLang.Equals(string.Empty)){
					switch (Application.systemLanguage)
					{
						case SystemLanguage.ChineseSimplified:
							_lang = "zh_hans";
							break;
						case SystemLanguage.ChineseTraditional:
							_lang = "zh_hant";
							break;

						case SystemLanguage.Japanese:
							_lang = "ja";
							break;
						case SystemLanguage.Korean:
							_lang = "ko";
							break;

						default:
							_lang = "en";
							break;
					}
				}else{
					_lang = getLang;
				}
			}
			return _lang;
		}
		set{
			// Setting resets the cached column, saves the choice and unloads the FONT group so
			// fonts reload for the new language.
			_langColumn = -1;
			_lang = value;
			PlayerPrefs.SetString("user_lang",_lang);
			//切换语言，当前语言字体卸载
			LoadManager.UnloadAssetBundleGroup("FONT");
		}
	}
	//初始化
	public static IEnumerator Initialize(){
		// Returns the load handle for the caller to yield. When loading finishes the handle object
		// is destroyed.
		string[] fonts = new string[]{"font"};
		return LoadManager.LoadAssetBundle(fonts,"FONT",
			delegate(AssetBundleUpdate arg1,String[] arg2){
				UnityEngine.Object.Destroy(arg1);
			});
	}

	public static void GetLabel(UnityEngine.UI.Text label,string fontName,string key){
		
		label.font = GetFont(fontName);
		label.text = GetLabel(key);
		
	}

	//获得多语言字符串
	public static string GetLabel(string key){
		
		// Without a database the key itself is shown as the text.
		if (Singleton.Instance.DBH == null || Singleton.Instance.DBH.dbManager == null || Singleton.Instance.DBH.dbManager.dbManager == null)
		{
			return key;
		}
		
		string sql = "SELECT * FROM `base_lang` WHERE `key`=?";
		SimpleDataTable res = Singleton.Instance.DBH.dbManager.dbManager.QueryGeneric(sql,key);
		// Only the first matching row is used. A missing key falls back to the key itself.
		if(res.rows.Count > 0){
			// The column index is cached on the first hit and reset only by the Lang setter.
			if(_langColumn == -1){
				_langColumn = res.columns.FindIndex(c => c.name == Lang);
			}
			return (string)res.rows[0].fields[_langColumn];
		}else{
			return key;
		}
	}
	//获得字体
	public static Font GetFont(string fontName){
		// Fonts and sprites both come from the "font" bundle.
		return LoadManager.GetBundleAsset<Font>("font",fontName);
	}

	public static Sprite GetSprite(string key){
		return LoadManager.GetBundleAsset<Sprite>("font",key);
	}
}
