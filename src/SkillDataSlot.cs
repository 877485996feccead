using UnityEngine;

//*******************************
//StatPopup 내 스킬 슬롯 
//*******************************

public class SkillDataSlot : MonoBehaviour {

     //스킬레벨
    public UILabel m_Skill_Level;
     //스킬 이름
    public UILabel m_Skill_Name;
     //스킬슬롯의 아이콘 이미지
    public UISprite m_Slot_Skill;
    //현재 스킬 사용 슬롯의 유무
    public bool Is_Use;
    //스킬 슬롯번호
    public int My_Num;

    void OnDestroy()
    {
        m_Skill_Level = null;
    }

    public void CreateDataSlot(string CurSkillName, int CurSkillLevel)
    {
        // A level of zero or below counts as an empty slot and shows the shared message text
        // instead.
        if(CurSkillLevel> 0 )
        {
            m_Skill_Level.text = "Lv."+CurSkillLevel;
            m_Skill_Name.text = CurSkillName;
            Is_Use = true;
        }
        else
        {
            m_Skill_Level.text = string.Empty;
            m_Skill_Name.text = MessageStringManager.instance.FindMessageText(199006);
            Is_Use = false;
        }
        
    }
	
}
