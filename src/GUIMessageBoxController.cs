/*
 * Shows a message box with title, message and button texts, and turns button presses or a
 * countdown into named messages sent to a receiver object. Callers set the box type, texts,
 * receiver and callback names, then show the box directly or after a delay. When the countdown is
 * switched on, Update lowers m_fTime each frame and, depending on the box type, refreshes a
 * countdown label or a progress bar. On timeout it restores the timer, stops counting and fires
 * the left or right callback once, passing the box type.
 */
using UnityEngine;

public class GUIMessageBoxController : MonoBehaviour
{
    /// <summary>
    /// Gates the countdown in Update; it is cleared whenever a timeout fires, so each timeout runs
    /// its callback only once until SetActiveUpdateTime(true) is called again.
    /// </summary>
    private bool m_bUpdateContinueTime;
    /// <summary>
    /// Value m_fTime is restored to after a timeout; SetUpdateTime sets this and m_fTime together.
    /// </summary>
    private float m_fUpdateTime = 10;
    private float m_fTime = 10;
	/// <summary>
	/// Fixed 10-second span for the party request and accept progress bars, separate from
	/// SetUpdateTime, so those bars assume a timer started at 10.
	/// </summary>
	private float m_CountTime = 10;
	
	public GUIMessageBox.eBOXTYPE m_eBoxType;
    public string m_strMessage = string.Empty;
    
    public GameObject m_ObjEventReceiver = null;
	public CustomUILabel m_LeftBtnLabel = null;
    public CustomUILabel m_RightBtnLabel = null;
    public UILabel m_TitleLabel = null;
    public UILabel m_MessageLabel = null;
	public UILabel m_ProgressCount = null;

    public string m_LeftFuncName = string.Empty;
    public string m_RightFuncName = string.Empty;
    public string m_TimeEndFuncName = string.Empty;
    
    private string m_BaseMessageObj = "Message";
    
	
	public UISlicedSprite Progress_Bar = null;
	public UISlicedSprite Progress_Complete = null;
	public TweenPosition m_PartyPopupTween = null;

    private float m_ProgressSize = 0;
    
    public void SetMessageBoxType(GUIMessageBox.eBOXTYPE type)
    {
		m_eBoxType = type;
    }
    
    /// <summary>
    /// An empty string leaves that label's current text unchanged, and every argument must be
    /// non-null because its Length is read.
    /// </summary>
    public void SetMessage(string msg,string titleMsg, string leftBtnMsg, string rightBtnMsg)
    {
        m_strMessage = msg;
        
        if(m_MessageLabel != null && m_strMessage.Length > 0)
        {
            m_MessageLabel.text = m_strMessage;
        }
        
        if(m_LeftBtnLabel != null && leftBtnMsg.Length > 0)
        {
            m_LeftBtnLabel.text = leftBtnMsg;
        }
        
        if(m_RightBtnLabel != null && rightBtnMsg.Length > 0 )
        {
            m_RightBtnLabel.text = rightBtnMsg;
        }
        
        if(m_TitleLabel != null && titleMsg.Length > 0 )
        {
            m_TitleLabel.text = titleMsg;
        }
    }
    
    /// <summary>
    /// Applies nothing, not even the button texts, unless a child named by m_BaseMessageObj exists;
    /// a size of -1 selects the default label scale of 20.
    /// </summary>
    public void SetMessage(string msg, string titleMsg, string leftBtnMsg, string rightBtnMsg, int size, Color color)
    {
        m_strMessage = msg;

        Transform trans = transform.Find(m_BaseMessageObj);
        
        if( trans == null)
        {
            Util.DebugLog( "[GUIMessageBoxController] m_BaseMessageObj == null ");
            return;
        }
        
        if(m_MessageLabel != null && m_strMessage.Length > 0)
        {
            if( size != -1 )
            {
                m_MessageLabel.transform.localScale = new Vector3(size,size,1);
            }
            else
            {
                m_MessageLabel.transform.localScale = new Vector3(20,20,1);
            }
            
            m_MessageLabel.color = color;
            m_MessageLabel.text = m_strMessage;

        }
        
        if(m_LeftBtnLabel != null && leftBtnMsg.Length > 0)
        {
            m_LeftBtnLabel.text = leftBtnMsg;
        }
        
        if(m_RightBtnLabel != null && rightBtnMsg.Length > 0 )
        {
            m_RightBtnLabel.text = rightBtnMsg;
        }
        
        if(m_TitleLabel != null && titleMsg.Length > 0 )
        {
            m_TitleLabel.text = titleMsg;
        }
    }
    
    public void SetActive(bool flag)
    {
        gameObject.SetActiveRecursively(flag);
    }
    
    void Open()
    {
        SetActive(true);
    }
    
    public void InvokeOpen(float delayTime)
    {
        // Unity's Invoke looks up the method by name, so renaming Open breaks delayed opening.
        Invoke("Open",delayTime);
    }
    
    public void SetActiveUpdateTime(bool flag)
    {
        this.m_bUpdateContinueTime = flag;
    }
    
    public void SetUpdateTime(float time)
    {
        this.m_fUpdateTime = time;
        this.m_fTime = time;
    }
    
    void Update()
    {
        // Counts only while the flag is on and the object is active, so hiding the box pauses the
        // countdown.
        if(m_bUpdateContinueTime && this.gameObject.active)
        {
            m_fTime -= Time.deltaTime;
            
            switch (this.m_eBoxType)
            {
                case GUIMessageBox.eBOXTYPE.STAGE_DEAD:       
                    // Adding 1 before truncation keeps the label from showing 0 while time
                    // remains: m_fTime 2.4 gives 3.4 and shows "3", and m_fTime 0.5 shows "1".
                    SetDeadTime(m_fTime + 1f);

                    if (m_fTime <= 0)
                    {
                        m_fTime = m_fUpdateTime;
                        SetActiveUpdateTime(false);
                        RightFunc();
					}
					break;
				case GUIMessageBox.eBOXTYPE.GOTO_TOWN:
					SetDeadTime(m_fTime + 1f);

					if (m_fTime <= 0)
					{
						m_fTime = m_fUpdateTime;
						SetActiveUpdateTime(false);
						LeftFunc();
					}
					break;
                case GUIMessageBox.eBOXTYPE.JOIN_FRIEND:
                    if (m_fTime <= 0)
                    {
                        m_fTime = m_fUpdateTime;
                        SetActiveUpdateTime(false);
                        RightFunc();
					}
					break;
				case GUIMessageBox.eBOXTYPE.PARTY_REQ_BTN:		 
					// With m_fTime set to 10, after 3 seconds m_fTime is 7 and progress is 3, so
					// the bar is 190*3/10 = 57 wide and the label reads 9-3 = "6sec".
					m_ProgressSize = m_CountTime - m_fTime;	
					Progress_Bar.transform.localScale = new Vector3( (190 * m_ProgressSize) / 10, 14, 1);
					
					m_ProgressCount.text = ""+(9-((int)m_ProgressSize)) +"sec";
                    
					// Progress exceeds 10 only once m_fTime drops below zero when the timer
					// started at 10.
					if( m_ProgressSize > 10)
					{
						m_fTime = m_fUpdateTime;
						SetActiveUpdateTime(false);
						Set_CompleteImgEnable(true);
						RightFunc();
					}
					break;
				case GUIMessageBox.eBOXTYPE.PARTY_ACCEPT_BTN:	
					m_ProgressSize = m_CountTime - m_fTime;	
					Progress_Bar.transform.localScale = new Vector3( (190 * m_ProgressSize) / 10, 14, 1);
					
					m_ProgressCount.text = "" + (9 - ((int)m_ProgressSize)) +"sec";
					
					if( m_ProgressSize > 10 )
					{
						m_fTime = m_fUpdateTime;
						SetActiveUpdateTime(false);
						Set_CompleteImgEnable(true);
						RightFunc();
					}
					break;
				case GUIMessageBox.eBOXTYPE.PARTY_JOIN_BTN:		
					// Uses a 4-second span: after SetUpdateTime(4) and 1 second, progress is 1,
					// the bar is 47.5 wide and the label reads "2sec".
					m_ProgressSize = 4 - m_fTime;	
					
					Progress_Bar.transform.localScale = new Vector3( (190 * m_ProgressSize) / 4, 14, 1);
					
					m_ProgressCount.text = ""+(3-((int)m_ProgressSize)) +"sec";
					
					if( m_ProgressSize > 4 )
					{
						m_fTime = m_fUpdateTime;
						SetActiveUpdateTime(false);
						Set_CompleteImgEnable(true);
						RightFunc();
					}
                    break;
            }
        }
    }
    
    public void SetDeadTime(float time)
    {
		// Looks up the Dead_Time child by name on every call; negative times are clamped so the
		// label shows 0.
		Transform trans = transform.FindChild("Dead_Time");
		if (trans == null)
		{
			Util.DebugLog( "Not found Transform : Dead_Time" );
			return;
		}

		UILabel  deadTime = trans.GetComponent(typeof(UILabel)) as UILabel;
		if( time <= 0)
		  time = 0;
		
		if( deadTime != null )
		{
            deadTime.text = ((int)time) + "";
		}
	}
	
	public void SetLife(int life)
    {
		Transform trans = transform.FindChild("Dead_Life");
		if (trans == null)
		{
			Util.DebugLog( "Not found Transform : Dead_Life" );
			return;
		}

		UILabel  deadLife = trans.GetComponent(typeof(UILabel)) as UILabel;
		
		if( deadLife != null )
			deadLife.text = life + "";
	}
	
    public void LeftFunc()
    {
        if(m_ObjEventReceiver == null)
        {
            Debug.LogError("[GUIMessageBoxController] m_ObjEventReceiver == null ");
            return;
        }
        // SendMessage passes m_eBoxType so one handler can tell boxes apart; DontRequireReceiver
        // means a missing method is silently ignored.
        m_ObjEventReceiver.SendMessage(m_LeftFuncName,m_eBoxType,SendMessageOptions.DontRequireReceiver);
    }
    
    public void RightFunc()
    {
        if(m_ObjEventReceiver == null)
        {
            Debug.LogError("[GUIMessageBoxController] m_ObjEventReceiver == null ");
            return;
        }
        m_ObjEventReceiver.SendMessage(m_RightFuncName,m_eBoxType,SendMessageOptions.DontRequireReceiver);
    }
    
	public void SetTween()
	{
		// Resetting before playing restarts the slide from its start even if it already ran.
		m_PartyPopupTween.Reset();
		m_PartyPopupTween.Play(true);
	}
	
	public void Set_CompleteImgEnable(bool Flag)
	{
		Progress_Complete.enabled = Flag;
	}
}
