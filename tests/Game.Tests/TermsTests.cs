// The terms screen: its two check boxes, clicked as NGUI does, store the agreement in the local
// options, which the next run loads.
using System.IO;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class TermsTests : EngineTest
{
    [Fact]
    public void TermsAreAgreedOnlyWhenBothBoxesAreClickedAndTheAgreementIsKept()
    {
        // Patching makes the Local folder (AssetBundlePatchManager.StartPatchManager).
        string local = Path.Combine(Application.persistentDataPath, "Local");
        Directory.CreateDirectory(local);
        GameObject panel = new GameObject("Terms");
        panel.SetActive(false);
        Terms terms = panel.AddComponent<Terms>();
        terms.m_ValvotoBox = Box(panel, "ValvotoBox", "OnActivateValvoto");
        terms.m_PrivateBox = Box(panel, "PrivateBox", "OnActivatePrivate");
        panel.SetActive(true);
        Engine.RunFrame();
        // First run: nothing saved yet, so the load fails and the agreement stays 0.
        string saved = Path.Combine(local, "LocalOptionData.gd");
        LocalOptionDataManager firstRun = new GameObject("LocalOptionDataManager").AddComponent<LocalOptionDataManager>();
        Assert.False(firstRun.LoadTemplate(saved));
        Assert.Equal(0, firstRun.GetLocalOptionData().int_IsAgree);

        // Each box alone is no agreement, and unchecking one takes it back.
        UICamera.Click(terms.m_PrivateBox.gameObject);
        UICamera.Click(terms.m_PrivateBox.gameObject);
        UICamera.Click(terms.m_ValvotoBox.gameObject);
        Assert.True(panel.activeSelf);
        Assert.Equal(0, terms.m_IsAgree);
        UICamera.Click(terms.m_PrivateBox.gameObject);
        Assert.False(panel.activeSelf);
        Assert.Equal(1, terms.m_IsAgree);

        // The next run reads the agreement back from the file.
        Engine.Reset();
        LocalOptionDataManager options = new GameObject("LocalOptionDataManager").AddComponent<LocalOptionDataManager>();
        Assert.True(options.LoadTemplate(saved));
        Assert.Equal(1, options.GetLocalOptionData().int_IsAgree);
    }

    static CustomUICheckBox Box(GameObject receiver, string name, string handler)
    {
        CustomUICheckBox box = Child(receiver, name).AddComponent<CustomUICheckBox>();
        box.startsChecked = false;
        box.eventReceiver = receiver;
        box.functionName = handler;
        return box;
    }
}
