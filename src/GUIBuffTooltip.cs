/*
 * Builds a colored, multi-section tooltip text from event bonuses and the active buffs of the
 * currently selected character, then shows or hides it through UITooltip. Pressing the tooltip
 * area calls OnTooltip(true) and releasing calls OnTooltip(false). While the show flag is set,
 * Update calls OnTooltip again every frame, so the text follows buff changes and is hidden once
 * nothing is left to list. SetEventBuff stores the event list and precomputes its description
 * text. It must run before Update or OnTooltip, because both read m_listEventBuff.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

public class GUIBuffTooltip : MonoBehaviour
{
    // 버프, 디버프, 능력치 설명 툴팁 관련
    private bool m_bTooltipShow = false;
    /// <summary>
    /// Local position of the tooltip taken in Start. OnTooltip restores it after every show or
    /// hide.
    /// </summary>
    private Vector3 m_vecPos;

    private UITooltip m_kTooltip;

	/// <summary>
	/// Event lines built by RefeshEventBuff, one line per nonzero bonus total. GetEventDescrition
	/// reads them when the tooltip is shown.
	/// </summary>
	private string m_strEventDesc = string.Empty;

    /// <summary>
    /// Holds the list passed to SetEventBuff by reference. It is only read here, never copied or
    /// changed.
    /// </summary>
    private List<TEventBuff> m_listEventBuff;

	// Use this for initialization
	void Start () {

        // Takes the first UITooltip found in the scene. Every later show, hide and position reset
        // goes through this one object.
        m_kTooltip = UITooltip.FindObjectOfType(typeof(UITooltip)) as UITooltip;
        m_vecPos = m_kTooltip.transform.localPosition;
	}

    // Update is called once per frame
    void Update()
    {
        if (m_bTooltipShow == true && RegistrationCharacterManager.instance.m_CurSelectCharData != null)
        {
            RuntimeObjectData ownerCharData = RegistrationCharacterManager.instance.m_CurSelectCharData.GetOwnerRuntimeObjectData();
            if (ownerCharData != null)
            {
                // Counts the entries that could be listed. The event block counts as one entry
                // whatever the number of events.
                int buffCount = 0;

                if (m_listEventBuff.Count != 0)
                {
                    buffCount++;
                }

                if (ownerCharData.m_BuffManager != null)
                {
                    foreach (CBuff buff in ownerCharData.m_BuffManager.m_BuffElementList)
                    {
                        Status_BaseData oneStatus = Status_BaseDataManager.instance.GetTemplateData(buff.m_nStatusTID);

                        // Statuses with no template are skipped here and in OnTooltip, so they
                        // never keep the tooltip open.
                        if (oneStatus == null) continue;

                        buffCount++;
                    }
                }

                // This count does not apply the time filter that OnTooltip uses. If only filtered
                // buffs remain, OnTooltip still runs and passes null as the text.
                if (buffCount == 0)
                {
                    OnTooltip(false);
                }
                else
                {
                    OnTooltip(true);
                }
            }
        }
    }

    /// <summary>
    /// 텍스트가 잘리지 않는한 최대 4줄까지.
    /// </summary>
    private void OnTooltip(bool bShow)
    {
        // The flag is stored first, even if the show branch then hides the text because the
        // character or buff data is missing. Update keeps retrying in that case.
        m_bTooltipShow = bShow;

        if (m_bTooltipShow == true)
        {
            if (RegistrationCharacterManager.instance.m_CurSelectCharData == null)
            {
                UITooltip.ShowText(null);
                return;
            }

            RuntimeObjectData ownerCharData = RegistrationCharacterManager.instance.m_CurSelectCharData.GetOwnerRuntimeObjectData();
            
            if (ownerCharData == null || ownerCharData.m_BuffManager == null)
            {
                UITooltip.ShowText(null);
                return;
            }
            
            // Groups are collected apart while the buff list is walked, then appended in a fixed
            // order: event, item, skill, status. The output order therefore does not follow the
            // list order.
            StringBuilder buff = new StringBuilder();
            
            // 젠체 설명
            string strSkillBuffDesc = string.Empty;
            string strItemBuffDesc = string.Empty;
            string strStatusBuffDesc = string.Empty;
            string strEventDesc = string.Empty;
            string strSkillTitle = string.Empty;
            string strItemTitle = string.Empty;
            string strStatusTitle = string.Empty;
            string strEventTitle = string.Empty;

            // Counts the entries added so far in list order. Each type heading checks it once,
            // when the first entry of that type is found, to choose its leading newlines.
            int nBuffCount = 0;

            // The event block always takes the first position in the count.
            if( m_listEventBuff.Count != 0 )
            {
                if (nBuffCount > 0 && nBuffCount < 4)
                {
                    strEventTitle = "\n\n";
                }

				strEventTitle = strEventTitle + "[" + NGUITools.EncodeColor( GetBuffTitleColor(BUFF_TYPE.EVENT) ) + "]" + GetBuffTitle(BUFF_TYPE.EVENT) + "[-]\n";
				// Reads the text cached by the last SetEventBuff call. If the events change, it is
				// not recomputed here.
				strEventDesc = GetEventDescrition();

                nBuffCount++;
            }

            foreach (CBuff oneBuff in ownerCharData.m_BuffManager.m_BuffElementList)
            {
                Status_BaseData oneStatus = Status_BaseDataManager.instance.GetTemplateData(oneBuff.m_nStatusTID);

                if (oneStatus == null) continue;

                // Statuses with a time of -1 are left out unless their time type is STAGE.
                if (oneStatus.int_Time == -1 && oneStatus.int_TimeType != BUFF_TIME_TYPE.STAGE) continue;

                switch (oneStatus.short_StatusType)
                {
                    case BUFF_TYPE.SKILL :
                        {
                            // A heading gets two leading newlines when fewer than four entries
                            // come before it. This puts a blank line between its group and the
                            // groups above it; newlines left at the very start are removed later.
                            if (nBuffCount < 4)
                            {
                                if (string.IsNullOrEmpty(strSkillTitle))
                                {
                                    strSkillTitle = strSkillTitle + "\n\n" + "[" + NGUITools.EncodeColor(GetBuffTitleColor(oneStatus.short_StatusType)) + "]" + GetBuffTitle(oneStatus.short_StatusType) + "[-]\n";
                                }
                            }
                            else if (string.IsNullOrEmpty(strSkillTitle))
                            {
                                strSkillTitle = strSkillTitle + "[" + NGUITools.EncodeColor(GetBuffTitleColor(oneStatus.short_StatusType)) + "]" + GetBuffTitle(oneStatus.short_StatusType) + "[-]\n";
                            }
                            
                            if (string.IsNullOrEmpty(strSkillBuffDesc))
                            {
                                strSkillBuffDesc += GetSkillBuffDescription(oneStatus.text_StatusDescription);
                            }
                            else
                            {
                                strSkillBuffDesc = strSkillBuffDesc + "\n" + GetSkillBuffDescription(oneStatus.text_StatusDescription);
                            }

                            nBuffCount++;
                        }
                        break;

                    case BUFF_TYPE.ITEM:
                        {
                            // Follows the same heading rule as the skill case. For example, with
                            // skill, skill, item in list order, the item heading is chosen at
                            // count 2 and gets the two newlines. A heading chosen at a count of
                            // four or more gets no newline and runs on from the previous group's
                            // last line.
                            if (nBuffCount < 4)
                            {
                                if (string.IsNullOrEmpty(strItemTitle))
                                {
                                    strItemTitle = strItemTitle + "\n\n" + "[" + NGUITools.EncodeColor(GetBuffTitleColor(oneStatus.short_StatusType)) + "]" + GetBuffTitle(oneStatus.short_StatusType) + "[-]\n";
                                }
                            }
                            else if (string.IsNullOrEmpty(strItemTitle))
                            {
                                strItemTitle = strItemTitle + "[" + NGUITools.EncodeColor(GetBuffTitleColor(oneStatus.short_StatusType)) + "]" + GetBuffTitle(oneStatus.short_StatusType) + "[-]\n";
                            }

                            // Entries of one type are joined by single newlines, so no trailing
                            // newline is left before the next group.
                            if (string.IsNullOrEmpty(strItemBuffDesc))
                            {
                                strItemBuffDesc += GetSkillBuffDescription(oneStatus.text_StatusDescription);
                            }
                            else
                            {
                                strItemBuffDesc = strItemBuffDesc + "\n" + GetSkillBuffDescription(oneStatus.text_StatusDescription);
                            }

                            nBuffCount++;
                        }
                        break;

                    case BUFF_TYPE.STATUS:
                        {
                            // Follows the same heading rule as the skill case.
                            if (nBuffCount < 4)
                            {
                                if (string.IsNullOrEmpty(strStatusTitle))
                                {
                                    strStatusTitle = strStatusTitle + "\n\n" + "[" + NGUITools.EncodeColor(GetBuffTitleColor(oneStatus.short_StatusType)) + "]" + GetBuffTitle(oneStatus.short_StatusType) + "[-]\n";
                                }
                            }
                            else if (string.IsNullOrEmpty(strStatusTitle))
                            {
                                strStatusTitle = strStatusTitle + "[" + NGUITools.EncodeColor(GetBuffTitleColor(oneStatus.short_StatusType)) + "]" + GetBuffTitle(oneStatus.short_StatusType) + "[-]\n";
                            }

                            if (string.IsNullOrEmpty(strStatusBuffDesc))
                            {
                                strStatusBuffDesc += GetSkillBuffDescription(oneStatus.text_StatusDescription);
                            }
                            else
                            {
                                strStatusBuffDesc = strStatusBuffDesc + "\n" + GetSkillBuffDescription(oneStatus.text_StatusDescription);
                            }

                            nBuffCount++;
                        }
                        break;
                }
            }
            
            // Titles of groups with no entries stay empty, so those groups add nothing.
            buff.Append(strEventTitle + strEventDesc);
            buff.Append(strItemTitle + strItemBuffDesc);
            buff.Append(strSkillTitle + strSkillBuffDesc);
            buff.Append(strStatusTitle + strStatusBuffDesc);
            // Only one leading pair of newlines is removed: the pair on whichever heading ends up
            // first in the text.
            if (buff.Length >= 2 && buff[0] == '\n' && buff[1] == '\n')
            {
                buff.Remove(0, 2);
            }
            
            // An empty result passes null, which hides the tooltip the same way the failure paths
            // do.
            if (buff.Length != 0)
            {
                UITooltip.ShowText(buff.ToString());
            }
            else
            {
                UITooltip.ShowText(null);
            }
        }
        else
        {
            UITooltip.ShowText(null);
        }

        // Runs for both show and hide, so the tooltip always returns to the position cached in
        // Start with position scaling turned off.
        m_kTooltip.transform.localPosition = m_vecPos;
        m_kTooltip.bScalingPos = false;
    }

    /// <summary>
    /// Maps each buff type to a fixed RGBA hex color for its heading. Any other type keeps white.
    /// </summary>
    private Color GetBuffTitleColor(BUFF_TYPE eBuffType)
    {
        Color Color = Color.white;
        
        switch (eBuffType)
        {
            case BUFF_TYPE.ITEM :
                Color = NGUIMath.HexToColor(0xd5925dff);
                break;

            case BUFF_TYPE.EVENT:
                Color = NGUIMath.HexToColor(0xdfce57ff);
                break;

            case BUFF_TYPE.SKILL :
                Color = NGUIMath.HexToColor(0x00bff3ff);
                break;

            case BUFF_TYPE.STATUS:
                Color = NGUIMath.HexToColor(0x8fe985ff);
                break;
        }

        return Color;
    }

    /// <summary>
    /// Looks up the localized heading for each buff type by its message id. If no message is found,
    /// it logs an error and returns null, and string concatenation then treats that null as empty.
    /// </summary>
    private string GetBuffTitle(BUFF_TYPE eBuffType)
    {
        MessageStringData messageData = null;
        
        switch (eBuffType)
        {
            case BUFF_TYPE.ITEM :
                messageData = MessageStringManager.instance.FindMessageStringData(120014);
                break;

            case BUFF_TYPE.SKILL :
                messageData = MessageStringManager.instance.FindMessageStringData(120017);
                break;

            case BUFF_TYPE.STATUS :
                messageData = MessageStringManager.instance.FindMessageStringData(120016);
                break;

            case BUFF_TYPE.EVENT :
                messageData = MessageStringManager.instance.FindMessageStringData(120015);
                break;
        }

        if (messageData == null)
        {
            Debug.LogError("Message String Is null !!!!");
            return null;
        }

        return messageData.text_String;
    }

    /// <summary>
    /// Puts an NGUI color tag in front of a status description so it is drawn in the description
    /// color. The prefix is never empty, so the result is always returned with the tag.
    /// </summary>
    private string GetSkillBuffDescription(string strBuff)
    {
        string strBuffDesc = "[BCC4CF]" + strBuff;

        if (string.IsNullOrEmpty(strBuffDesc))
        {
            Debug.LogError("strBuffDesc String Is null !!!!");
            return null;
        }

        return strBuffDesc;
    }

    public void OnPressTooltipArea()
    {
        OnTooltip(true);
        // Plays UI sound 2000 each time the area is pressed, after the tooltip has been built.
        SoundMgr.instance.UISoundPlay(2000);
    }

    /// <summary>
    /// Clears the show flag, so Update stops rebuilding the tooltip until the next press.
    /// </summary>
    public void OnReleaseTooltipArea()
    {
        OnTooltip(false);
    }

    /// <summary>
    /// Call this before the first frame update. A later call replaces the list and rebuilds the
    /// event text at once.
    /// </summary>
    public void SetEventBuff(List<TEventBuff> vecEventBuff)
    {
        m_listEventBuff = vecEventBuff;
        RefeshEventBuff();
    }

	private string GetEventDescrition()
	{
		// Puts the same description color tag in front of the cached event lines.
		string strBuffDesc = "[BCC4CF]" + m_strEventDesc;
		
		if (string.IsNullOrEmpty(strBuffDesc))
		{
			Debug.LogError("strBuffDesc String Is null !!!!");
			return null;
		}
		
		return strBuffDesc;
	}

    private void RefeshEventBuff()
    {
        MessageStringData messageData = null;

		m_strEventDesc = string.Empty;

        // Each kind of bonus is summed over all events. For example, two events with exp ratios 10
        // and 20 give one line built from 30. The short += statements convert the sum back to
        // short, so a total past the short range wraps in the default unchecked context.
        short nExpBonus				= 0;
        short nItemUpgradeExpBonus	= 0;
		short nNpcDropRatio			= 0;
		short nStageDropRatio		= 0;
        
        foreach (TEventBuff oneEventBuff in m_listEventBuff)
        {
            nExpBonus				+= oneEventBuff.m_sExpRatio;
            nItemUpgradeExpBonus	+= oneEventBuff.m_sItemUpgradeExp;
            nNpcDropRatio			+= oneEventBuff.m_sNpcDropRatio;
            nStageDropRatio			+= oneEventBuff.m_sStageDropRatio;
        }

        // Lines are added in the order exp, NPC drop, stage drop, item upgrade exp. Totals of zero
        // produce no line. Each message text is used as a format string, and the summed value
        // fills its first placeholder.
        if (nExpBonus != 0)
        {
			messageData = MessageStringManager.instance.FindMessageStringData(120018);

			// The first line added gets no leading newline. Every later line is joined after a
			// single newline.
			if (string.IsNullOrEmpty(m_strEventDesc))
			{	// 첫번째 EventDesc
				m_strEventDesc += string.Format(messageData.text_String, nExpBonus);
			}
			else
			{
				m_strEventDesc = m_strEventDesc + "\n" + string.Format(messageData.text_String, nExpBonus);
			}
        }
		
		if (nNpcDropRatio != 0)
		{
			messageData = MessageStringManager.instance.FindMessageStringData(120019);

			if (string.IsNullOrEmpty(m_strEventDesc))
			{	// 첫번째 EventDesc
				m_strEventDesc += string.Format(messageData.text_String, nNpcDropRatio);

			}
			else
			{
				m_strEventDesc = m_strEventDesc + "\n" + string.Format(messageData.text_String, nNpcDropRatio);
			}
		}

		if (nStageDropRatio != 0)
		{
			messageData = MessageStringManager.instance.FindMessageStringData(120020);
			
			if (string.IsNullOrEmpty(m_strEventDesc))
			{	// 첫번째 EventDesc
				m_strEventDesc += string.Format(messageData.text_String, nStageDropRatio);
			}
			else
			{
				m_strEventDesc = m_strEventDesc + "\n" + string.Format(messageData.text_String, nStageDropRatio);
			}
		}
		
		if (nItemUpgradeExpBonus != 0)
		{
			messageData = MessageStringManager.instance.FindMessageStringData(120021);
			
			if (string.IsNullOrEmpty(m_strEventDesc))
			{	// 첫번째 EventDesc
				m_strEventDesc += string.Format(messageData.text_String, nItemUpgradeExpBonus);
			}
			else
			{
				m_strEventDesc = m_strEventDesc + "\n" + string.Format(messageData.text_String, nItemUpgradeExpBonus);
			}
		}
    }
}
