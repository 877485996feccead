/*
 * Shows two terms texts with agree checkboxes and, once both are checked, saves the agreement as a
 * local option, hides itself and starts the login screen. Open clears both boxes, so agreement is
 * given again each time it opens; ReStart also resets the stored value to 0 first.
 */
using UnityEngine;

public class Terms : MonoBehaviour
{
    public UILabel m_Valvoto_Mobile;
    public UILabel m_Private_Info;
    public CustomUICheckBox m_ValvotoBox;
    public CustomUICheckBox m_PrivateBox;

    public int m_IsAgree = 0;       // 0: 초기값, 1: 동의하고 넘어옴
    /// <summary>
    /// Tracked apart from the checkboxes; each check handler updates one flag and tests both.
    /// </summary>
    bool m_bAgreeValvoto = false;
    bool m_bAgreePrivate = false;

    #region 소셜GGC약관동의 다시시작
    public void ReStart()
    {
        m_IsAgree = 0;
        LocalOptionDataManager.instance.SetLocalOptionData(m_IsAgree);
        LocalOptionDataManager.instance.SaveLocalOptionData();

        Open();
    }
    #endregion

    #region Open
    public void Open()
    {
        SetTerms();
        gameObject.SetActiveRecursively(true);

        AndroidManager.instance.AndroidLog("Open Terms");
    }

    void SetTerms()
    {
        m_ValvotoBox.isChecked = false;
        m_bAgreeValvoto = false;
        m_PrivateBox.isChecked = false;
        m_bAgreePrivate = false;

        // Calling the handlers with false only syncs the flags; with both false no save happens.
        OnActivateValvoto(m_bAgreeValvoto);
        OnActivatePrivate(m_bAgreePrivate);

        // A label is replaced only by non-empty text, so an empty terms entry keeps the label's
        // current text.
        SubmitValvotoMobile(TermsDataManager.instance.GetTermsData().text_ValvotoMobile);
        SubmitPrivateInfo(TermsDataManager.instance.GetTermsData().text_PrivateInfo);
    }

    /// <summary>
    /// Agreement completes as soon as both flags are true, whichever box is checked last.
    /// </summary>
    void OnActivateValvoto(bool bCheck)
    {
        m_bAgreeValvoto = bCheck;

        if (m_bAgreeValvoto && m_bAgreePrivate)
        {
            SabeOptionData();
        }
    }
    void OnActivatePrivate(bool bCheck)
    {
        m_bAgreePrivate = bCheck;

        if (m_bAgreeValvoto && m_bAgreePrivate)
        {
            SabeOptionData();
        }
    }

    public void SubmitValvotoMobile(string msg)
    {
        if (m_Valvoto_Mobile != null)
        {
            if (!string.IsNullOrEmpty(msg))
            {
                m_Valvoto_Mobile.text = msg;
            }
        }
    }

    public void SubmitPrivateInfo(string msg)
    {
        if (m_Private_Info != null)
        {
            if (!string.IsNullOrEmpty(msg))
            {
                m_Private_Info.text = msg;
            }
        }
    }
    #endregion

    /// <summary>
    /// Stores 1 as the agreement value before hiding the terms and starting GUILogin; if that UI is
    /// not found, the agreement stays saved.
    /// </summary>
    private void SabeOptionData()
    {
        m_IsAgree = 1;
        LocalOptionDataManager.instance.SetLocalOptionData(m_IsAgree);
        LocalOptionDataManager.instance.SaveLocalOptionData();

        gameObject.SetActiveRecursively(false);

        GUILogin loginForm = NGUIMgr.instance.FindUIComponent("GUILogin") as GUILogin;
        if (loginForm == null)
        {
            Debug.LogError("GUILogin == null");
            return;
        }
        loginForm.StartGUILogin();
    }
}
