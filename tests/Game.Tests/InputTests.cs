// The start's input: a tap through NGUI's path reaches the code's handlers, an OnGUI button is pressed
// by its text, and `show` prints what the screen holds.
using System.IO;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class InputTests : EngineTest
{
    [Fact]
    public void ClicksTickTheTermsBoxesAndShowPrintsTheLabels()
    {
        // Saving the agreement writes into the Local folder that patching makes.
        Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, "Local"));
        GameObject root = new GameObject("UI Root (Login)");
        root.AddComponent<UIRoot>();
        Child(root, "Title").AddComponent<UILabel>().text = "Terms of service";
        GameObject panel = Child(root, "Terms");
        Terms terms = panel.AddComponent<Terms>();
        terms.m_ValvotoBox = Box(panel, "ValvotoBox", "OnActivateValvoto");
        terms.m_PrivateBox = Box(panel, "PrivateBox", "OnActivatePrivate");

        string output = Play("wait 1\nshow\nclick ValvotoBox\nclick Terms/PrivateBox\nshow\nclick Nowhere\nfly away\n", 6);

        Assert.Equal(1, terms.m_IsAgree);
        Assert.Contains("UI Root (Login)\n  Title \"Terms of service\"\n  Terms\n    ValvotoBox [ ] [tap]\n", output);
        Assert.Contains("[input] no active object Nowhere\n", output);
        Assert.Contains("[input] unknown command: fly away\n", output);
    }

    [Fact]
    public void ButtonPressesTheOnGuiButtonOfThatText()
    {
        new GameObject("GalvedorDbTest").AddComponent<GalvedorDbTest>();

        string output = Play("button Check DB file\nbutton Fly\nshow\n", 3);

        Assert.Contains("OnGUI label \"\\nDatabase file not found!\"\n", output);
        Assert.Contains("[input] no button \"Fly\" was drawn\n", output);
    }

    static string Play(string commands, int frames)
    {
        StringWriter output = new StringWriter { NewLine = "\n" };
        DeviceInput input = new DeviceInput(new StringReader(commands), output, false);
        for (int i = 0; i < frames; i++)
        {
            input.BeforeFrame();
            Engine.RunFrame();
        }
        return output.ToString();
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
