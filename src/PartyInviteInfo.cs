/*
 * Displays one character row in the party-invite list. SetData keeps the character record and
 * points both row buttons at the given parent, so their clicks reach the parent's handlers. It
 * then fills the signal bars, level, name, relation label and job portrait from that record.
 */
using UnityEngine;

public class PartyInviteInfo : MonoBehaviour
{
	public UISlicedSprite	m_Face			= null;
	public UISprite[]		Wifi_Img		= null;
	public UIButtonMessage	m_InfoButton	= null;
	public UIButtonMessage	m_PartyButton	= null;
	public UILabel			m_UserTypeLabel	= null;
	
	public UILabel			m_Level			= null;
	public UILabel			m_UserName		= null;
	
	public TCharacterElement m_ElementData	= new TCharacterElement();
	
	void Destroy()
	{
		m_Face				= null;
		
		m_Level				= null;
		m_UserName			= null;
		
		Wifi_Img			= null;
		m_InfoButton		= null;
		m_PartyButton		= null;
		m_UserTypeLabel		= null;
	}
	
	public void SetData( GameObject Parent, TCharacterElement CharElement )
	{
		m_ElementData			= CharElement;

		m_InfoButton.target		= Parent;
		m_PartyButton.target	= Parent;

		Set_Wifi( CharElement.m_nPingTime );
		Set_UserInfo();
		Set_Face();
	}
	
	/// <summary>
	/// Ping up to 50 lights 3 bars, up to 150 lights 2, and anything higher lights 1. For example,
	/// 120 gives StepCount 2, which enables Wifi_Img[0] and [1] and disables the rest.
	/// </summary>
	void Set_Wifi( int m_nPingTime )
	{
		int StepCount			= 0;
		if( m_nPingTime <= 50 )
			StepCount			= 3;
		else if( m_nPingTime <= 150 )
			StepCount			= 2;
		else if( m_nPingTime > 150 )
			StepCount			= 1;
		
		for( int i = 0; i < Wifi_Img.Length; i++ )
		{
			if( i < StepCount )
				Wifi_Img[i].enabled = true;
			else
				Wifi_Img[i].enabled = false;
		}
	}
		
	void Set_UserInfo()
	{
		m_Level.text	= "Lv." + m_ElementData.m_cLevel.ToString();
		m_UserName.text	= m_ElementData.m_strNickname;
		
		// The bracketed hex prefix is NGUI color markup; both friend cases share one caption and
		// differ only in color by wait state.
		if( m_ElementData.m_bIsFriend == true && m_ElementData.m_bIsWait == false )
			m_UserTypeLabel.text	= "[E7CEBA]" + MessageStringManager.instance.FindMessageText( 119017 );
		else if( m_ElementData.m_bIsFriend == true && m_ElementData.m_bIsWait == true )
			m_UserTypeLabel.text	= "[77C350]" + MessageStringManager.instance.FindMessageText( 119017 );
		else
			m_UserTypeLabel.text	= "[77C350]" + MessageStringManager.instance.FindMessageText( 119018 );
	}
	
	void Set_Face()
	{
		// Job IDs other than 1, 4 and 5 leave spriteName unchanged.
		switch( m_ElementData.m_cJobID )
		{
		case 1://Job_Berserker
			m_Face.spriteName		= "Small_Berserker";
			m_Face.MakePixelPerfect();
			break;
		case 4://Job_Steampunk
			m_Face.spriteName		= "Small_Steam";
			m_Face.MakePixelPerfect();
			break;
		case 5:// Job_BMaster
			m_Face.spriteName		= "Small_Battle";
			m_Face.MakePixelPerfect();
			break;
		}
	}
}
