/*
 * Simpler three-tab chat panel. At start it copies each tab button's sprite names, selects the
 * world tab and creates a hidden virtual input under its parent. Each tab handler restores all
 * three buttons from the copied names, makes its own button show the pressed sprite in every
 * state, and relabels the tabs from message templates with the chosen label highlighted.
 * SubmitTextList appends colour-tagged lines to the list, and keyboard input is routed to
 * GetInputText.
 */
using UnityEngine;

public class HUDChatWindow : MonoBehaviour
{
    public UIImageButton WorldTabBtn;
    public UIImageButton FriendTabBtn;
    public UIImageButton PartyTabBtn;
    public UITextList TextList;

    ImageBTNName WorldTabName = new ImageBTNName();
    ImageBTNName FriendTabName = new ImageBTNName();
    ImageBTNName PartyTabName = new ImageBTNName();

    /// <summary>
    /// 0 means no tab is selected yet, so the first Tab_World call is not skipped. The tab handlers
    /// use 1, 2 and 3 and return early when their tab is already selected.
    /// </summary>
    private int CurrentSelectTab = 0;

    public GameObject VirtualInputPrefab;
    public GameObject pVirtualInput;

    public void SetActive( bool IsActive )
    {
        gameObject.SetActiveRecursively(IsActive);
    }


    void Start() 
    {
        // InitChatWindow ends by selecting the world tab, so sprites and labels are set before the
        // panel is shown.
        InitChatWindow();
        SetActive(true);
        if (VirtualInputPrefab != null)
        {
            pVirtualInput = Instantiate(VirtualInputPrefab, Vector3.zero, Quaternion.identity) as GameObject;
            // The virtual input goes under this object's parent, so the panel must have one.
            GameObject pDialog = gameObject.transform.parent.gameObject;
            if (pVirtualInput != null)
            {
                pVirtualInput.transform.parent = pDialog.transform;
                pVirtualInput.transform.localPosition = Vector3.zero;
                pVirtualInput.transform.localScale = Vector3.one;
                pVirtualInput.transform.localRotation = Quaternion.identity;
                pVirtualInput.SetActiveRecursively(false);
            }
        }
    }

    void InitChatWindow()
    {
        // Names are copied before any tab handler rewrites the button sprites; after that, the
        // buttons no longer hold the originals.
        if (WorldTabBtn != null)
        {
            WorldTabName.normalSpriteName = WorldTabBtn.normalSprite;
            WorldTabName.PressedSpriteName = WorldTabBtn.pressedSprite;
            WorldTabName.HoverSpriteName = WorldTabBtn.hoverSprite;
        }

        if (FriendTabBtn != null)
        {
            FriendTabName.normalSpriteName = FriendTabBtn.normalSprite;
            FriendTabName.PressedSpriteName = FriendTabBtn.pressedSprite;
            FriendTabName.HoverSpriteName = FriendTabBtn.hoverSprite;
        }

        if (PartyTabBtn != null)
        {
            PartyTabName.normalSpriteName = PartyTabBtn.normalSprite;
            PartyTabName.PressedSpriteName = PartyTabBtn.pressedSprite;
            PartyTabName.HoverSpriteName = PartyTabBtn.hoverSprite;
        }

        Tab_World(null);
    }

    void InitImageBTNName(UIImageButton pUIImageButton, ImageBTNName pImageBTTName)
    {
        // Applies the names to a button and shows its normal sprite at pixel size. A missing
        // button is ignored.
        if (pUIImageButton == null)
        {
            return;
        }

        pUIImageButton.normalSprite = pImageBTTName.normalSpriteName;
        pUIImageButton.pressedSprite = pImageBTTName.PressedSpriteName;
        pUIImageButton.hoverSprite = pImageBTTName.HoverSpriteName;

        if (pUIImageButton.target != null)
        {
            pUIImageButton.target.spriteName = pUIImageButton.normalSprite;
            pUIImageButton.target.MakePixelPerfect();
        }
    }

    void InitTabBtn()
    {
        // Restores every tab to its captured look before one is highlighted.
        InitImageBTNName(WorldTabBtn, WorldTabName);
        InitImageBTNName(FriendTabBtn, FriendTabName);
        InitImageBTNName(PartyTabBtn, PartyTabName);
    }

    void SetLabel(string ObjectName, string NameString, float Red, float Green, float Blue)
    {
        // Converts 0-255 channels to Unity's 0-1 range, so 224 becomes about 0.878, then sets the
        // text and an opaque colour on the named label under this object. Missing labels are
        // skipped.
        UILabel label = NGUIMgr.instance.FindUILabel(this.gameObject, ObjectName);
        if (label != null)
        {
            Color color;
            color = new Color();

            color.r = Red / 255.0f;
            color.g = Green / 255.0f;
            color.b = Blue / 255.0f;
            color.a = 1.0f;

            label.text = NameString;
            label.color = color;
        }
    }

    public void ClickInputCollider(GameObject obj)
    {
        // Registers this object's GetInputText by name as the keyboard callback.
        VirtualInputMgr.instance.OnChatInput(this.gameObject, "GetInputText");
    }

    /// <summary>
    /// Receives the submitted keyboard text and does nothing with it.
    /// </summary>
    public void GetInputText(string text)
    {
    }

    public void SubmitTextList(string strSender, string strContents, byte cChatType)
    {
        // Only ALARM, SYSTEM and CHANNEL get a colour tag; other types get an empty prefix and
        // show in the list's default colour. A line is built as tag, sender, a colon and contents,
        // for example [FFFFFF]abc: hi.
        string strRGB = string.Empty;

        switch ((CHAT_TYPE)cChatType)
        {
            case CHAT_TYPE.ALARM:
                strRGB = "[FF6604]";
                break;

            case CHAT_TYPE.SYSTEM:
                strRGB = "[948B54]";
                break;

            case CHAT_TYPE.CHANNEL:
                strRGB = "[FFFFFF]";
                break;
        }
		
		string strMsg = strRGB.ToString() + strSender.ToString() + ": " + strContents.ToString();
        if (this.TextList != null && string.IsNullOrEmpty(strMsg) == false)
        {
            TextList.Add(strMsg);
        }
    }

    private void Tab_World(GameObject go)
    {
        // The go argument is never read, which lets InitChatWindow pass null.
        if (CurrentSelectTab == 1)
        {
            return;
        }

        InitTabBtn();
        // Copying the pressed name into all three states keeps the selected tab looking pressed
        // while hovered or released.
        ImageBTNName tempImageBTTName = new ImageBTNName();
        tempImageBTTName.PressedSpriteName = WorldTabName.PressedSpriteName;
        tempImageBTTName.normalSpriteName = WorldTabName.PressedSpriteName;
        tempImageBTTName.HoverSpriteName = WorldTabName.PressedSpriteName;
        InitImageBTNName(WorldTabBtn, tempImageBTTName);

        CurrentSelectTab = 1;

        // The selected label gets (254, 224, 16) and the others near-white. Each handler names its
        // own set of label objects, so a label is restyled only by the handlers that name it.
        MessageStringData data = MessageStringManager.instance.FindMessageTemplate(199105);
        if (data != null)
            SetLabel("WorldLabel", data.text_String , 254, 224, 16);

        data = MessageStringManager.instance.FindMessageTemplate(199106);
        if (data != null)
            SetLabel("ChannelLabel", data.text_String , 254, 255, 255);

        data = MessageStringManager.instance.FindMessageTemplate(199107);
        if (data != null)
            SetLabel("NormalLabel", data.text_String , 254, 225, 255);

        SoundMgr.instance.UISoundPlay(2001);
    }

    private void Tab_Channel(GameObject go)
    {
        // Same steps as Tab_World for the friend button, with state 2.
        if (CurrentSelectTab == 2)
        {
            return;
        }

        InitTabBtn();
        ImageBTNName tempImageBTTName = new ImageBTNName();
        tempImageBTTName.PressedSpriteName = FriendTabName.PressedSpriteName;
        tempImageBTTName.normalSpriteName = FriendTabName.PressedSpriteName;
        tempImageBTTName.HoverSpriteName = FriendTabName.PressedSpriteName;
        InitImageBTNName(FriendTabBtn, tempImageBTTName);

        CurrentSelectTab = 2;

        MessageStringData data = MessageStringManager.instance.FindMessageTemplate(199106);
        if (data != null)
            SetLabel("FriendLabel", data.text_String , 254, 224, 16);

        data = MessageStringManager.instance.FindMessageTemplate(199105);
        if (data != null)
            SetLabel("WorldLabel", data.text_String , 254, 255, 255);

        data = MessageStringManager.instance.FindMessageTemplate(199107);
        if (data != null)
            SetLabel("PartyLabel", data.text_String , 254, 225, 255);

        SoundMgr.instance.UISoundPlay(2001);
    }

    private void Tab_Normal(GameObject go)
    {
        // Same steps as Tab_World for the party button, with state 3.
        if (CurrentSelectTab == 3)
        {
            return;
        }

        InitTabBtn();
        ImageBTNName tempImageBTTName = new ImageBTNName();
        tempImageBTTName.PressedSpriteName = PartyTabName.PressedSpriteName;
        tempImageBTTName.normalSpriteName = PartyTabName.PressedSpriteName;
        tempImageBTTName.HoverSpriteName = PartyTabName.PressedSpriteName;
        InitImageBTNName(PartyTabBtn, tempImageBTTName);

        CurrentSelectTab = 3;

        MessageStringData data = MessageStringManager.instance.FindMessageTemplate(199107);
        if (data != null)
            SetLabel("PartyLabel", data.text_String , 254, 224, 16);

        data = MessageStringManager.instance.FindMessageTemplate(199106);
        if (data != null)
            SetLabel("FriendLabel", data.text_String , 254, 255, 255);

        data = MessageStringManager.instance.FindMessageTemplate(199105);
        if (data != null)
            SetLabel("WorldLabel", data.text_String , 254, 225, 255);

        SoundMgr.instance.UISoundPlay(2001);
    }
}
