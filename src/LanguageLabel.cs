using System;
using UnityEngine;
using AssetBundles;
using UnityEngine.UI;

public class LanguageLabel : Text
{
	
	public string langFont = string.Empty;

	public string prefix = string.Empty;

	public string suffix = string.Empty;

	protected override void Awake ()
	{
		// The serialized text is treated as a key and translated once before the base Awake. Empty
		// text is left alone.
		if(m_Text.Equals(string.Empty)){
			return;
		}
		if (langFont.Equals(string.Empty)) {
			m_Text = prefix + LanguageKit.GetLabel (m_Text) + suffix;
		} else {
			font = LanguageKit.GetFont (langFont);
			m_Text = prefix + LanguageKit.GetLabel (m_Text) + suffix;
		}
		base.Awake ();
	}

	public override string text
	{
		get
		{
			return m_Text;
		}
		set
		{
			if (string.IsNullOrEmpty(value))
			{
				if (string.IsNullOrEmpty(m_Text))
					return;
				m_Text = "";
				SetVerticesDirty();
			}
			else if (m_Text != value)
			{
				// Each non-empty assignment is looked up as a key and wrapped with prefix and
				// suffix, so text reads back translated.
				m_Text = prefix +LanguageKit.GetLabel (value) + suffix;
				SetVerticesDirty();
				SetLayoutDirty();
			}
		}
	}

	public void SetLangFont(string lFont){
		if(langFont.Equals(lFont)){
			return;
		}
		langFont = lFont;
		// An empty name keeps the current font.
		if(!langFont.Equals(string.Empty)){
			font = LanguageKit.GetFont (langFont);
		}
	}
}
