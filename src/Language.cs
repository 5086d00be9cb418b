using System.Collections.Generic;
using UnityEngine;
using System;
using SimpleSQL;

public class Language : MonoBehaviour
{
	public Language ()
	{
	}

	static Dictionary<int,Base_language> dic=null;

	public static void Init ()
	{


		// Loads once, and later calls keep this table until Destroy.
		if(dic==null)
		{
			List<Base_language> rows = Singleton.Instance.DBH.SelectDB<Base_language> ("base_language", "id", string.Empty);
			dic=new Dictionary<int, Base_language> ();
			for(int i=0;i<rows.Count;i++)
			{
				// On a duplicate id the first row is kept and later rows are only logged.
				if(dic.ContainsKey(rows[i].id))
				{
					Debug.LogError("Base_language中的id "+rows[i].id +"冲突，请发到群内告知程序猿");
				}
				else
				{
					dic.Add (rows[i].id,rows[i]);
				}
			}

		}


	}


	void Awake ()
	{
		DontDestroyOnLoad (gameObject);
	}

	/// <summary>
	/// Returns empty when the table isn't loaded, the key isn't an integer, the id is missing or
	/// the text is empty.
	/// </summary>
	public static string Get (string key, string[] replaceStrings=null, char split = '#')
	{
		

		if (dic == null) {
			return string.Empty;
		}

		int id=-1;
		bool isNumber=int.TryParse (key,out id);
		if(!isNumber||!dic.ContainsKey (id))
		{
			return string.Empty;
		}

		Base_language bas = dic[id];
		if (bas == null)
			return string.Empty;

		if (string.IsNullOrEmpty (bas.language))
			return string.Empty;

		// Turns the two-character sequence backslash-n stored in the table into a real newline.
		string str = bas.language.Replace ("\\n", "\n");

		if (str == null)
			return string.Empty;

		// Each # is filled in order, e.g. "A#B#C" with {"x","y"} gives "AxByC". Placeholders
		// without a value become empty.
		if (replaceStrings != null) {
			string[] strList = str.Split (split);
			if (strList.Length <= 1) {
				return str;
			}
			string result = string.Empty;
			for (int i = 0,l = strList.Length ; i < l; i++) {
				result = result + strList [i] +( i < replaceStrings.Length ? replaceStrings [i] : string.Empty);
			}
			return result;
		} 
		return str;
	}

	#region string to index

	public static string Get (int key, string[] replaceStrings=null, char split = '#')
	{
		return Get (key.ToString (), replaceStrings, split);
	}

#endregion

	/// <summary>
	/// Clears the table so the next Init reloads it from the database.
	/// </summary>
	public static void Destroy(){
		if(dic != null)
		{
			dic.Clear();
		}
		dic = null;
	}
}
