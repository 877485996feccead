// The start's input: a tap through NGUI's path reaches the code's handlers, an OnGUI button is pressed
// by its text, a drag moves the control stick, and `show` prints what the screen holds.
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test builds only the scene objects it needs, then drives the engine frame by frame through
/// DeviceInput reading a command script.
/// </summary>
[Collection("engine")]
public class InputTests : EngineTest
{
    [Fact]
    public void ClicksTickTheTermsBoxesAndShowPrintsTheLabels()
    {
        // Saving the agreement writes into the Local folder that patching makes.
        Directory.CreateDirectory(Path.Combine(Application.persistentDataPath, "Local"));
        // The show command prints the tree from this root, indenting each level by two spaces,
        // with a label's text in quotes and a check box's state in brackets.
        GameObject root = new GameObject("UI Root (Login)");
        root.AddComponent<UIRoot>();
        Child(root, "Title").AddComponent<UILabel>().text = "Terms of service";
        GameObject panel = Child(root, "Terms");
        Terms terms = panel.AddComponent<Terms>();
        terms.m_ValvotoBox = Box(panel, "ValvotoBox", "OnActivateValvoto");
        terms.m_PrivateBox = Box(panel, "PrivateBox", "OnActivatePrivate");

        // Six frames cover the script's seven lines: the wait, the two shows and clicks, and the
        // two lines that must each print an input error.
        string output = Play("wait 1\nshow\nclick ValvotoBox\nclick Terms/PrivateBox\nshow\nclick Nowhere\nfly away\n", 6).ToString();

        // The agreement is set only once both boxes are ticked, one box clicked by its name and
        // the other by its path.
        Assert.Equal(1, terms.m_IsAgree);
        Assert.Contains("UI Root (Login)\n  Title \"Terms of service\"\n  Terms\n    ValvotoBox [ ] [tap]\n", output);
        Assert.Contains("[input] no active object Nowhere\n", output);
        Assert.Contains("[input] unknown command: fly away\n", output);
    }

    [Fact]
    public void ButtonPressesTheOnGuiButtonOfThatText()
    {
        // The component draws its buttons in OnGUI, so the button command can only press one drawn
        // with that exact text.
        new GameObject("GalvedorDbTest").AddComponent<GalvedorDbTest>();

        string output = Play("button Check DB file\nbutton Fly\nshow\n", 3).ToString();

        Assert.Contains("OnGUI label \"\\nDatabase file not found!\"\n", output);
        Assert.Contains("[input] no button \"Fly\" was drawn\n", output);
    }

    [Fact]
    public void DragMovesTheControlStickBallAndLiftingReturnsIt()
    {
        GameObject camera = new GameObject("Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<UICamera>();
        GameObject stick = new GameObject("ControlStick");
        // The stick stays inactive while its fields and ball are set, so its start-up code runs
        // only on the SetActive(true) below and sees them.
        stick.SetActive(false);
        ControlStickBall control = stick.AddComponent<ControlStickBall>();
        control.m_MaxClickDistance = new Vector2(0.5f, 0.5f);
        control.m_RenderMaxDistance = new Vector2(100f, 100f);
        GameObject ball = Child(stick, "Ball");
        ball.tag = "ControlStickBall";
        ball.transform.localPosition = new Vector3(0f, 5f, 0f);
        stick.SetActive(true);

        // Down, three moves, then the lift: the ball follows the finger, then goes back to its centre.
        DeviceInput input = new DeviceInput(new StringReader("wait 1\ndrag 10 10 40 0 3\n"), new StringWriter(), false);
        // Frame 1 is the wait, frame 2 the finger down at (10, 10), frames 3 to 5 the three moves
        // ending at (40, 0); the ball then sits at the finger's end, well within the 100 render
        // limit.
        Frames(input, 5);
        Assert.Equal(new Vector3(40f, 0f, 0f), ball.transform.localPosition);
        // The sixth frame is the lift, which puts the ball back at its starting (0, 5, 0).
        Frames(input, 1);
        Assert.Equal(new Vector3(0f, 5f, 0f), ball.transform.localPosition);
    }

    [Fact]
    public void ADragSnapsItsAvoidDirectionToTheNearestRightAngleAsAPressDoes()
    {
        new GameObject("MessageGenerator").AddComponent<MessageGenerator>();
        GameObject drag = new GameObject("Drag");
        drag.SetActive(false);
        FingerObject finger = drag.AddComponent<FingerObject>();
        finger.FingerType = FingerTypes.Drag;
        finger.InputMessage = InputMessages.MoveDirection;
        finger.FingerConditions = new FingerCondition[0];
        finger.FixedAngleUnit = 30f;
        drag.SetActive(true);

        // Steps of (10, -5) on the screen lie at about 27 degrees, which snaps to 30; 30 is nearer 0
        // than 90, so the avoid direction is the one of 0 degrees.
        Frames(new DeviceInput(new StringReader("wait 1\ndrag 100 100 130 85 3\n"), new StringWriter(), false), 5);
        // A 30 degree direction gives (-cos 30, 0, sin 30), so screen x maps onto world -x here.
        Assert.True(Vector3.Distance(new Vector3(-0.866f, 0f, 0.5f), finger.Direction) < 0.01f, finger.Direction.ToString());
        Assert.True(Vector3.Distance(new Vector3(-1f, 0f, 0f), finger.AvoidDirection) < 0.01f, finger.AvoidDirection.ToString());
    }

    static StringWriter Play(string commands, int frames)
    {
        // The newline is fixed to "\n" so the asserted texts match on every platform.
        StringWriter output = new StringWriter { NewLine = "\n" };
        Frames(new DeviceInput(new StringReader(commands), output, false), frames);
        return output;
    }

    static void Frames(DeviceInput input, int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            // The input for each frame is queued before that frame runs, so handlers see it in the
            // same frame.
            input.BeforeFrame();
            Engine.RunFrame();
        }
    }

    /// <summary>
    /// The box starts unticked and, on a click, calls the named handler on the receiver.
    /// </summary>
    static CustomUICheckBox Box(GameObject receiver, string name, string handler)
    {
        CustomUICheckBox box = Child(receiver, name).AddComponent<CustomUICheckBox>();
        box.startsChecked = false;
        box.eventReceiver = receiver;
        box.functionName = handler;
        return box;
    }
}
