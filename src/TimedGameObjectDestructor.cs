/*
 * Counts TimeOut down each frame. When it passes zero, it tells the parent HUDMessage to delete
 * its message and destroys its own game object. SetRuleData takes the time from the message, where
 * -1 means the default of 2 seconds.
 */
using UnityEngine;

public class TimedGameObjectDestructor : MonoBehaviour
{
    public HUDMessage ParentHUD;
    public bool AutoDestructor = false;

    public float TimeOut = 2f;
	public MessageRule_BaseData RuleData = null;
	
	public MessageData MsgData	= null;
	
	public void SetRuleData(MessageData data)
	{
		MsgData = data;
		if(MsgData.m_fDisplayTime != -1)
		{
			TimeOut = MsgData.m_fDisplayTime;			
		}
		else
		{
			TimeOut = 2f;
		}
	}
	
	public float GetTime()
	{
		return TimeOut;	
	}
	
	public MessageRule_BaseData GetRuleData()
	{
		return RuleData;
	}
	
	
    public void SetHUD( HUDMessage script )
    {
        ParentHUD = script;
        ParentHUD.EnableBackGround();
    }

    void Awake()
    {
        if (AutoDestructor)
        {
            // Invoke uses the TimeOut present at Awake, while the Update countdown runs as well.
            Invoke("DestroyNow", TimeOut);
        }
    }

    public void DestroyNow()
    {
		// Relies on SetHUD having been called before the time runs out.
		ParentHUD.DeleteMessage();
        Object.DestroyObject(gameObject);
    }

    void Update()
    {
        TimeOut -= Time.deltaTime;
        if (TimeOut < 0)
        {
            DestroyNow();
        }
    }
}
