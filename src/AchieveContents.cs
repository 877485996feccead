/*
 * Fills the contents panel of the achievement window. SetData_Content restarts its tween from the
 * start and refreshes the per-category "new" markers from the parent Achieve's flag.
 */
using UnityEngine;

public class AchieveContents : MonoBehaviour
{
	public TweenPosition m_TweenPostion;
	public GameObject[] m_NewObj;
	
	void OnDestroy()
	{
		m_TweenPostion = null;
		m_NewObj = null;
	}
	
	public void SetData_Content()
	{
		m_TweenPostion.Reset();
		m_TweenPostion.Play(true);
		Init_ButtonNewLabel();
	}
	
	void Init_ButtonNewLabel()
	{
		for(int i=0;i<m_NewObj.Length;i++)
		{
			m_NewObj[i].SetActiveRecursively(false);			
		}
		// The parent object must carry the Achieve component that owns the flag.
		Achieve pAchieve = this.gameObject.transform.parent.GetComponent<Achieve>();
		if(pAchieve == null)
		{
			Debug.LogError("Achieve == null");
		}
		
		if(pAchieve.Get_NewQuestCheck())
		{
			System.Collections.Generic.List<TQuest> List = new System.Collections.Generic.List<TQuest>();
			List = Quest_BaseDataManager.instance.Get_QuestNew();
			if(List.Count == 0)
			{
				// With no new quests left, the flag is cleared, which in a town also updates the
				// bottom menu bar.
				pAchieve.Set_NewQuestCheck(false);
				return;
			}
			
			foreach(TQuest Data in List)
			{
				int NewType = Quest_BaseDataManager.instance.Get_NewType(Data.m_nQuestTID);
				
				// Types start at 1, so type 1 lights m_NewObj[0].
				m_NewObj[NewType-1].SetActiveRecursively(true);
			}
		}
	}
}
