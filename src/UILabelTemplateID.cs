using UnityEngine;

/// <summary>
/// The game's own addition to NGUI's label, called by TemplateControlManager.FindChildUILabel: a
/// label whose whole text is a template ID (a number) takes that ID's string from the UI text table.
/// </summary>
public static class UILabelTemplateID
{
	public static bool ParsingUITemplateID(this UILabel label, ref string text)
	{
		int nTID;
		if (false == int.TryParse(text, out nTID))
			return false;

		string str = TextMessageStringMgr.instance.FindTemplateString(nTID);
		if (null == str)
			return false;

		text = str;
		return true;
	}
}
