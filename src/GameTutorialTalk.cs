/*
 * Shows one tutorial dialog step and walks a chain of talk templates. On wake the main window is
 * hidden and the block window shown. Update stamps the start time on its first frame and, once
 * m_DelayTIme has passed, swaps the two windows a single time. SetTutorialTalkTemplate fills the
 * labels and the delay from a template. ClickNextBtuuon follows int_NextTemplateTID to the next
 * template or tells GameTutorialManager to leave talk mode.
 */
using UnityEngine;

public class GameTutorialTalk : MonoBehaviour
{
    public UILabel TalkerName;
    public UILabel DialogData;
    public GameObject MainWindow;
    public GameObject BlockWindow;
    /// <summary>
    /// Zero means not yet stamped. Update replaces it with Time.time on its first frame.
    /// </summary>
    private float m_CurDelayTime;
    public float m_DelayTIme = 0.5f;
    private bool ActiveTalkBox = false;
    private Tutorial_TalkData pTutorial_TalkData;
    public void SetTutorialTalkTemplate( Tutorial_TalkData TemplateData )
    {
        pTutorial_TalkData = TemplateData;
        if( TalkerName != null )
        {
            TalkerName.text = TemplateData.text_TalkName;
        }
        if( DialogData != null )
        {
            DialogData.text = TemplateData.text_DialogString;
        }
        // The template's time overrides the 0.5 default, but it only matters before the window
        // first appears, because ActiveTalkBox is not reset here.
        m_DelayTIme = pTutorial_TalkData.float_TalkTime;
    }

    void ClickNextBtuuon()
    {
        SoundMgr.instance.UISoundPlay( 2000 );
        if( pTutorial_TalkData != null )
        {
            // -1 marks the end of the chain and closes talk mode.
            if( pTutorial_TalkData.int_NextTemplateTID == -1 )
            {
                GameTutorialManager.instance.SetTutorialTalkMode( false );
            }
            else
            {
                Tutorial_TalkData pNextTemplate = Tutorial_TalkDataManager.instance.FindTemplateData( pTutorial_TalkData.int_NextTemplateTID );
                // A dangling ID is logged and also ends talk mode instead of leaving the dialog
                // stuck.
                if( pNextTemplate == null )
                {
                     Debug.LogError( "Talk Template ID Not Found---->" + pTutorial_TalkData.int_NextTemplateTID );
                     GameTutorialManager.instance.SetTutorialTalkMode( false );
                }
                else
                {
                    // The same component is reused, so the labels change in place while the main
                    // window stays visible.
                    SetTutorialTalkTemplate( pNextTemplate );
                     GameTutorialManager.instance.SetTutorialTalkMode( true );
                }
            }
        }
        else
        {
            GameTutorialManager.instance.SetTutorialTalkMode( false );
        }
    }

	// Use this for initialization
	void Start () 
    {

	}

    void Awake()
    {
        if( MainWindow != null )
        {
            MainWindow.SetActiveRecursively( false );
            // The block window is turned on only when a main window exists to be hidden.
            if( BlockWindow != null )
            {
                BlockWindow.SetActiveRecursively( true );
            }
        }
        m_CurDelayTime = 0.0f;
        ActiveTalkBox = false;
    }
	// Update is called once per frame
	void Update () 
    {
        // If Time.time is exactly 0 on the first frame, the stamp repeats on the next frame. For
        // example, a stamp at 3.2 with a 0.5 delay shows the window on the first frame after 3.7.
        if( m_CurDelayTime == 0.0f )
        {    
            m_CurDelayTime = Time.time;
        }
        
        // ActiveTalkBox limits the window swap to one time.
        if( Time.time - m_CurDelayTime > m_DelayTIme && !ActiveTalkBox )
        {
            if( MainWindow != null )
            {
                MainWindow.SetActiveRecursively( true );
                if( BlockWindow != null )
                {
                    BlockWindow.SetActiveRecursively( false );
                }
            }
            ActiveTalkBox = true;
        }
	}
}
