// The start's screen prefabs: what the UI asset bundles hold. GUIMgr loads each screen by its
// m_LoadingUIInfoList row (bundle, path and prefab name) and the engine stand-in hands the load to the
// start (Scenes.Asset), which builds the prefab here: an object named as the class the code finds it
// by, with GUIWidgetGroup, the screen's component and its inspector fields. A prefab sits under an
// inactive holder, so it gets no messages until the code instantiates it.
// The general builder gives each UnityEngine.Object field of a screen script a child named after the
// field (without "m_") with a component of the field's type (scripts filled the same way, a field
// pointing back at a script it sits in gets that one), each button handler of the script (Click*,
// OnClick*, *Btn(GameObject) ...) a button wired to it with UIButtonMessage, and the fields the code
// instantiates from (grid items, popups, effects) a prefab of their own. What the code names beyond
// that is added screen by screen (ScreenParts).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

static partial class Scenes
{
    struct ScreenRow
    {
        public string Prefab, Bundle, At;
        public Type Script;
        public GUIMgr.eUILinkPType Link;
        public ScreenRow(string prefab, Type script, string bundle, GUIMgr.eUILinkPType link, string at = null)
        {
            Prefab = prefab; Script = script; Bundle = bundle; Link = link; At = at;
        }
    }

    const string ScreenPath = "UI/";
    const GUIMgr.eUILinkPType None = GUIMgr.eUILinkPType.eUILinkPType_None, MB = GUIMgr.eUILinkPType.eUILinkPType_MP_Bottom,
        MBL = GUIMgr.eUILinkPType.eUILinkPType_MP_BottomLeft, MBR = GUIMgr.eUILinkPType.eUILinkPType_MP_BottomRight,
        MC = GUIMgr.eUILinkPType.eUILinkPType_MP_Center, MR = GUIMgr.eUILinkPType.eUILinkPType_MP_Right,
        MT = GUIMgr.eUILinkPType.eUILinkPType_MP_Top, MTL = GUIMgr.eUILinkPType.eUILinkPType_MP_TopLeft,
        MTR = GUIMgr.eUILinkPType.eUILinkPType_MP_TopRight, SBL = GUIMgr.eUILinkPType.eUILinkPType_SP_BottomLeft,
        SBR = GUIMgr.eUILinkPType.eUILinkPType_SP_BottomRight, SC = GUIMgr.eUILinkPType.eUILinkPType_SP_Center,
        SL = GUIMgr.eUILinkPType.eUILinkPType_SP_Left, SR = GUIMgr.eUILinkPType.eUILinkPType_SP_Right,
        ST = GUIMgr.eUILinkPType.eUILinkPType_SP_Top;

    // One row per GUIMgr.eLoadUIType, in its order. The prefab is named as the class the code finds it
    // by (NGUIMgr.FindUIComponent looks the component up by the group's name), its script sits on the
    // child named last where the code finds that child by name; the anchors are those
    // the code's own paths show (GameTutorialManager's list: "UI Root (2D)/UIMainCamera/SubPanel/Anchor_Center/...").
    // The bundles are those GameSceneManager releases by zone type ("StageSelect", "New_Lobby" in the
    // dungeon, "New_Dungeon", "Boss_Emerge" in town); what both zone types use is in "New_Common".
    static readonly ScreenRow[] ScreenRows =
    {
        new ScreenRow("StageSelectMap", typeof(StageSelectMap), "StageSelect", SC),
        new ScreenRow("PartyInvite", typeof(PartyInvite), "New_Lobby", SC),
        new ScreenRow("ResultScore", typeof(ResultScore), "New_Common", SC),
        new ScreenRow("GUIStore", typeof(GUIStore), "New_Lobby", SC),
        new ScreenRow("CheckTouchButton", typeof(GameTutorialBtn), "New_Common", None),
        new ScreenRow("GameTutorialInfoWindow", typeof(GameTutorialMessage), "New_Common", None),
        new ScreenRow("GameTutorialMessage", typeof(GameTutorialMessage), "New_Common", None),
        new ScreenRow("TutorialTalkWindow", typeof(GameTutorialTalk), "New_Common", None),
        new ScreenRow("Achieve", typeof(Achieve), "New_Lobby", SC),
        new ScreenRow("RequestNPC", typeof(RequestNPC), "New_Lobby", SC),
        new ScreenRow("AchievePopup", typeof(AchievePopup), "New_Lobby", ST),
        new ScreenRow("CharInfo_Friend", typeof(CharInfo_Friend), "New_Lobby", SC),
        new ScreenRow("GUIItemUpgrade", typeof(GUIItemUpgrade), "New_Lobby", SC),
        new ScreenRow("GUILobbySettingPopup", typeof(GUILobbySettingPopup), "New_Lobby", SC),
        new ScreenRow("GUIWebView", typeof(GUIWebView), "New_Lobby", SC),
        new ScreenRow("PreRankList", typeof(PreRankList), "New_Lobby", SC),
        new ScreenRow("Ready_For_Game", typeof(Ready_For_Game), "New_Lobby", SC),
        new ScreenRow("Skill_Window_Ui", typeof(Skill_Window_Ui), "New_Lobby", SC),
        new ScreenRow("CharacterSlot", typeof(CharacterSlot), "New_Lobby", SBL),
        new ScreenRow("GUIBottomMenuBar", typeof(GUIBottomMenuBar), "New_Lobby", SBR),
        new ScreenRow("ChulCheck", typeof(ChulCheck), "New_Lobby", SL),
        new ScreenRow("EventView", typeof(EventView), "New_Lobby", SC),
        new ScreenRow("FriendJoinGift", typeof(FriendJoinGift), "New_Lobby", SL),
        new ScreenRow("Note", typeof(Note), "New_Lobby", SL),
        new ScreenRow("FriendAlarm", typeof(FriendAlarm), "New_Lobby", SR),
        new ScreenRow("FriendJoin", typeof(FriendJoin), "New_Lobby", SR),
        new ScreenRow("FriendJoinSelect", typeof(FriendJoinSelect), "New_Lobby", SR),
        new ScreenRow("Post", typeof(Post), "New_Lobby", SR),
        new ScreenRow("RankList", typeof(RankList), "New_Lobby", SR),
        new ScreenRow("NewGUIResultEffect", typeof(NewGUIResultEffect), "New_Dungeon", SC),
        new ScreenRow("HUDExpBar", typeof(HUDExpBar), "New_Dungeon", MB),
        new ScreenRow("HUDControlStick", typeof(ControlStickBall), "New_Common", MBL, "ControlStickBall"),
        new ScreenRow("HUDHotKeyPotionSlot", typeof(HUDHotKeyPotionSlot), "New_Dungeon", MBR),
        new ScreenRow("UpgradeEffectCard", typeof(EffectItemCard), "New_Lobby", None),
        new ScreenRow("Boss_Emerge", typeof(Boss_Emerge), "Boss_Emerge", MC),
        new ScreenRow("GUILobbyBase", typeof(GUILobbyBase), "New_Lobby", MTL),
        new ScreenRow("HUDMyMiniInfo", typeof(HUDMyMiniInfo), "New_Lobby", MTL),
        new ScreenRow("GotyaWindow", typeof(GotyaWindow), "New_Lobby", None),
        new ScreenRow("HUDHotKeySlot", typeof(HUDHotKeySlot), "New_Dungeon", MBR),
        new ScreenRow("HUDMenuPopup", typeof(HUDMenuPopup), "New_Dungeon", MC),
        new ScreenRow("StagePickUpItem", typeof(StagePickUpItem), "New_Dungeon", MR),
        new ScreenRow("HUDItemGet", null, "New_Dungeon", MC),
        new ScreenRow("HUDLevelUp", null, "New_Dungeon", MC),
        new ScreenRow("HUDMessage", typeof(HUDMessage), "New_Common", MT),
        new ScreenRow("MiniMap_Panel", typeof(MiniMapMgr), "New_Dungeon", MTR, "MiniMap"),
        new ScreenRow("HUDComboCount", typeof(HUDComboCount), "New_Dungeon", MR),
        new ScreenRow("HUDMyStateBar", typeof(HUDMyState), "New_Dungeon", MTL),
        new ScreenRow("Tooltip", typeof(UITooltip), "New_Dungeon", MC),
        new ScreenRow("HUDTargetState", typeof(HUDTargetState), "New_Dungeon", MT),
        new ScreenRow("TooltipAreaBtn", typeof(GUIBuffTooltip), "New_Dungeon", MTL),
        new ScreenRow("HUDDungeonMenu", typeof(HUDDungeonMenu), "New_Dungeon", MTR),
        new ScreenRow("MapEventMission", typeof(MapEventMainUI), "New_Dungeon", None),
        new ScreenRow("MissionResult", typeof(MissionResultUI), "New_Dungeon", None),
        new ScreenRow("HUDItemCeremony", typeof(HUDItemCeremony), "New_Dungeon", None),
    };

    /// <summary>GUIMgr's screen list and the anchors "UIMainCamera/MainPanel|SubPanel/Anchor_*" the
    /// screens are placed under, made under GUIMgr's UIMainCamera (so set that first).</summary>
    static partial void ScreenList(GUIMgr guiMgr) { FillScreenList(guiMgr); }

    internal static void FillScreenList(GUIMgr guiMgr)
    {
        foreach (GUIMgr.eUILinkPType link in Enum.GetValues(typeof(GUIMgr.eUILinkPType)))
        {
            if (link == None) continue;
            string n = link.ToString().Substring("eUILinkPType_".Length);
            string panel = n.StartsWith("MP") ? "MainPanel" : "SubPanel";
            Transform p = guiMgr.UIMainCamera.transform.Find(panel);
            GameObject anchor = Child(p != null ? p.gameObject : Child(guiMgr.UIMainCamera, panel), "Anchor_" + n.Substring(3));
            // at its side of the screen, as UIAnchor puts it (the UI camera maps a unit to a pixel, its centre the screen's)
            anchor.transform.localPosition = new Vector3((n.EndsWith("Left") ? -1 : n.EndsWith("Right") ? 1 : 0) * Screen.width / 2f,
                (n.Contains("Bottom") ? -1 : n.Contains("Top") ? 1 : 0) * Screen.height / 2f, 0f);
            guiMgr.m_LinkUIPosition.Add(anchor);
        }
        // The object the screens' character previews are placed under (CharInfo, CharInfo_Friend, the skill window).
        guiMgr.m_LinkObject = Child(guiMgr.UIMainCamera, "LinkObject");
        // The chat window GUIMgr instantiates at the main panel's centre, with its two buttons: the
        // town's at the bottom left, the dungeon's at the top left.
        guiMgr.ChattingLinkAnchor = guiMgr.m_LinkUIPosition[(int)MC];
        guiMgr.NewHUDChattingWindowPrefab = ItemPrefab("GUIHUDChatWindow", typeof(GUIHUDChatWindow), new List<Component>());
        guiMgr.m_LobbyChatBtn = ChatButton(guiMgr.m_LinkUIPosition[(int)MBL], "LobbyChatBtn", Zone_BaseData.ZoneType.Town);
        guiMgr.m_DungeonChatBtn = ChatButton(guiMgr.m_LinkUIPosition[(int)MTL], "DungeonChatBtn", Zone_BaseData.ZoneType.Dungeon);
        // The holder of the icon atlases the screens' slots and cards show: one blank atlas for each
        // that the template rows (start/data) and the code name; the skill window's atlas holds the
        // skills' icons, learned and not ("_u"), so the window shows which skill is which.
        IconPrefabManager icons = guiMgr.gameObject.AddComponent<IconPrefabManager>();
        icons.m_Shapes = new List<GameObject>();
        foreach (string atlas in new[] { "ItemAtlas", "SkillAtlas_Q", "SkillAtlas_A", "StoreAtlas", "AchieveAtlas", "BuffAtlas", "StageAtlas", "MainUI", "SlotIcon" })
        {
            GameObject shape = Template(atlas);
            UIAtlas blank = shape.AddComponent<UIAtlas>();
            blank.spriteMaterial = new Material(Shader.Find("Diffuse"));
            foreach (Character_SkillLearnData skill in Character_SkillLearnDataManager.instance.GetTemplateContainer().Values)
                if (skill.text_IconAtlasesBaseName + "_Q" == atlas)
                    foreach (string sprite in new[] { skill.text_IconAtlasesName, skill.text_IconAtlasesName + "_u" })
                        if (blank.GetSprite(sprite) == null) blank.spriteList.Add(new UIAtlas.Sprite { name = sprite });
            icons.m_Shapes.Add(shape);
        }
        for (int i = 0; i < ScreenRows.Length; i++)
        {
            LoadingUIInfo info = new LoadingUIInfo();
            info.eLoadType = (GUIMgr.eLoadUIType)i;
            info.eLinkType = ScreenRows[i].Link;
            info.AssetBundleName = ScreenRows[i].Bundle;
            info.AssetBundlePath = ScreenPath;
            info.PrefabName = ScreenRows[i].Prefab;
            guiMgr.m_LoadingUIInfoList.Add(info);
        }
    }

    static GUIChatBtn ChatButton(GameObject anchor, string name, Zone_BaseData.ZoneType zone)
    {
        GUIChatBtn button = Script<GUIChatBtn>(Child(anchor, name));
        button.eZoneType = zone;
        return button;
    }

    /// <summary>A screen object a scene holds (the GUIMessageBox with its boxes), built as a prefab's is.</summary>
    internal static T ScreenObject<T>(GameObject go) where T : Component
    {
        return Script<T>(go);
    }

    /// <summary>A screen prefab a scene's field holds (ZoneLoadingPageManager.UIPrefabData: the ZoneLoadingPage).</summary>
    internal static GameObject ScreenPrefab(string name, Type script)
    {
        return ItemPrefab(name, script, new List<Component>());
    }

    static partial void ScreenAsset(string bundle, string name, Type type, ref UnityEngine.Object asset)
    {
        // The zone loading page's atlas, from the bundle its ZoneLoading_Image row names.
        foreach (ZoneLoading_ImageData row in ZoneLoading_ImageDataManager.instance.GetTemplateContainer().Values)
            if (bundle == row.text_AssetBundleName + ".unity3d" && name == row.text_DataPath + "/" + row.text_AtlasesBaseName + ".prefab")
            {
                GameObject atlas = Template(row.text_AtlasesBaseName);
                atlas.AddComponent<UIAtlas>().spriteMaterial = new Material(Shader.Find("Diffuse"));
                asset = atlas;
                return;
            }
        foreach (ScreenRow row in ScreenRows)
            if (name == ScreenPath + row.Prefab + ".prefab" && bundle == row.Bundle + ".unity3d")
            {
                asset = BuildScreen(row);
                return;
            }
    }

    // ---- the builder ----
    static GameObject s_screenPrefabs;

    /// <summary>A new prefab of that name under the inactive holder.</summary>
    static GameObject Template(string name)
    {
        if (!s_screenPrefabs)
        {
            s_screenPrefabs = new GameObject("(screen prefabs)");
            s_screenPrefabs.SetActive(false);
        }
        return Child(s_screenPrefabs, name);
    }

    static GameObject BuildScreen(ScreenRow row)
    {
        GameObject go = Template(row.Prefab);
        go.AddComponent<GUIWidgetGroup>();
        if (row.Script != null) Fill((row.At == null ? go : Child(go, row.At)).AddComponent(row.Script), new List<Component>());
        return go;
    }

    /// <summary>A prefab of its own holding a script, filled as a screen is (grid items, popups).</summary>
    static GameObject ItemPrefab(string name, Type script, List<Component> chain)
    {
        GameObject go = Template(name);
        if (script != null) Fill(go.AddComponent(script), chain);
        return go;
    }

    static Transform PrefabRoot(Transform t)
    {
        while (t.parent != null && t.parent != s_screenPrefabs.transform) t = t.parent;
        return t;
    }

    static readonly Assembly GameCode = typeof(GUIMgr).Assembly;

    /// <summary>Gives the script's inspector fields what the prefab holds; see the top of the file.</summary>
    static void Fill(Component script, List<Component> chain)
    {
        chain.Add(script);
        GameObject go = script.gameObject;
        for (Type t = script.GetType(); t != null && t.Assembly == GameCode; t = t.BaseType)
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (f.IsNotSerialized || f.IsInitOnly || (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true))) continue;
                if (f.GetValue(script) != null || !typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType)) continue;
                string key = t.Name + "." + f.Name;
                if (SetByCode.Contains(key)) continue;
                Item item;
                if (Items.TryGetValue(key, out item)) f.SetValue(script, ItemPrefab(item.Name, item.Script, chain));
                else f.SetValue(script, Part(go, f.Name, f.FieldType, chain, key));
            }
            foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                if (IsButtonHandler(m)) Wire(Child(go, m.Name), go, m.Name);
        }
        GridsInPanels(script);
        ScreenParts(script);
        chain.RemoveAt(chain.Count - 1);
    }

    /// <summary>What a field of that type holds: a child with that component, the script it sits in, or blank art.</summary>
    static UnityEngine.Object Part(GameObject go, string field, Type type, List<Component> chain, string key)
    {
        string name;
        if (!Names.TryGetValue(key, out name)) name = field.StartsWith("m_") ? field.Substring(2) : field;
        if (type == typeof(GameObject)) return Child(go, name);
        if (type == typeof(Transform)) return Child(go, name).transform;
        if (!typeof(Component).IsAssignableFrom(type)) return Resources.Load(name, type);
        if (type.IsAbstract) return null;
        // A field pointing back at a script it sits in gets that one; one outside its own prefab, or at
        // another screen, is the code's to set (a prefab holds no scene object).
        if (type.Assembly == GameCode)
        {
            foreach (Component c in chain)
                if (type.IsInstanceOfType(c)) return PrefabRoot(c.transform) == PrefabRoot(go.transform) ? c : null;
            if (ScreenRows.Any(r => r.Script == type)) return null;
        }
        string handler;
        bool own = Handlers.TryGetValue(key, out handler) && handler.StartsWith("@");
        Component part = (own ? go : Child(go, name)).AddComponent(type);
        if (handler != null) Wire(part.gameObject, go, handler.TrimStart('@'));
        // a tween tells the script it belongs to when it ends (callWhenFinished)
        if (part is UITweener) ((UITweener)part).eventReceiver = go;
        if (type.Assembly == GameCode) Fill(part, chain);
        return part;
    }

    /// <summary>Each grid of the script goes into its draggable panel (the one whose field name shares
    /// the longest start with the grid's), as the grid items find the panel two levels up.</summary>
    static void GridsInPanels(Component script)
    {
        FieldInfo[] fields = script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        foreach (FieldInfo grid in fields.Where(f => f.FieldType == typeof(UIGrid) && f.GetValue(script) != null))
        {
            FieldInfo panel = fields.Where(f => f.FieldType == typeof(UIDraggablePanel) && f.GetValue(script) != null)
                .OrderByDescending(f => f.Name.Zip(grid.Name, (a, b) => a == b).TakeWhile(same => same).Count()).FirstOrDefault();
            Transform t = ((UIGrid)grid.GetValue(script)).transform;
            if (panel != null && t.parent == script.transform) t.parent = ((UIDraggablePanel)panel.GetValue(script)).transform;
        }
    }

    static bool IsButtonHandler(MethodInfo m)
    {
        ParameterInfo[] ps = m.GetParameters();
        if (m.ReturnType != typeof(void) || ps.Length > 1 || (ps.Length == 1 && ps[0].ParameterType != typeof(GameObject))) return false;
        if (HandlerNames.Contains(m.Name)) return false;
        return m.Name.StartsWith("Click") || (m.Name.StartsWith("OnClick") && m.Name != "OnClick") || m.Name == "Close" || MoreHandlers.Contains(m.Name)
            || (ps.Length == 1 && (m.Name.EndsWith("Btn") || m.Name.EndsWith("Button")));
    }

    /// <summary>Wires what the object holds to the handler on the target: a button (NGUI's
    /// UIButtonMessage, added when none is there), a checkbox or a text input.</summary>
    static void Wire(GameObject go, GameObject target, string handler)
    {
        UICheckbox box = go.GetComponent<UICheckbox>();
        CustomUICheckBox custom = go.GetComponent<CustomUICheckBox>();
        UIInput input = go.GetComponent<UIInput>();
        if (box != null) { box.eventReceiver = target; box.functionName = handler; }
        else if (custom != null) { custom.eventReceiver = target; custom.functionName = handler; }
        else if (input != null) { input.eventReceiver = target; input.functionName = handler; }
        else
        {
            UIButtonMessage message = go.GetComponent<UIButtonMessage>() ?? go.AddComponent<UIButtonMessage>();
            message.target = target;
            message.functionName = handler;
        }
        if (go.GetComponent<Collider>() == null) go.AddComponent<BoxCollider>();
    }

    struct Item
    {
        public string Name;
        public Type Script;
        public Item(string name, Type script) { Name = name; Script = script; }
    }

    // Fields the code instantiates from (NGUITools.AddChild, Instantiate): each a prefab of its own
    // holding the script the code takes from the copy (none for effects).
    static readonly Dictionary<string, Item> Items = new Dictionary<string, Item>
    {
        { "AchievePopup.m_PopupInfoPrefab", new Item("AchievePopupInfo", typeof(AchievePopupInfo)) },
        { "AchievePopup.m_PopupInfoNPCPrefab", new Item("AchievePopupInfo_NPC", typeof(AchievePopupInfo_NPC)) },
        { "AchievePopupInfo.m_ItemEffect", new Item("ItemEffect", null) },
        { "AchievePopupInfo_NPC.m_Effect_Object", new Item("Effect_Object", null) },
        { "AchieveList.m_AchieveInfoPrefab", new Item("AchieveInfo", typeof(AchieveInfo)) },
        { "FriendAlarm.m_DefaultFriendAlarmInfo", new Item("FriendAlarmInfo", typeof(FriendAlarmInfo)) },
        { "FriendJoin.m_DefaultFriendJoinInfo", new Item("FriendJoinInfo", typeof(FriendJoinInfo)) },
        { "FriendJoin.m_DefaultFriendJoinInfo2", new Item("FriendJoinInfo2", typeof(FriendJoinInfo)) },
        { "GotyaWindow.GotyaItemCard", new Item("GotyaItemCard", typeof(InvenItemSlot)) },
        { "GUIItemUpgrade.m_DefaultItemInfo", new Item("UpgradeItemInfo", typeof(UpgradeItemInfo)) },
        { "GUIItemUpgrade.m_SelectEffect", new Item("SelectEffect", typeof(EffectPackage)) },
        { "GUILobbyBase.m_LobbyEffect", new Item("LobbyEffect", null) },
        { "GUIStore.m_DefaultGachTypeInfo", new Item("GachaTypeInfo", typeof(GachaTypeInfo)) },
        { "GUIStore.m_DefaultRewardItemInfo", new Item("GachaRewardItemInfo", typeof(GachaRewardItemInfo)) },
        { "GUIStore.m_DefaultItemInfo", new Item("StoreItemInfo", typeof(StoreItemInfo)) },
        { "GUIStore.m_PurchaseEffect", new Item("PurchaseEffect", typeof(PurchaseEffect)) },
        { "GUIWebView.m_WebCountSpriteObj", new Item("WebCountSprite", typeof(UISprite)) },
        { "GUIHUDChatWindow.VirtualInputPrefab", new Item("NewGUIVirtualInput", typeof(NewVirtualInputMgr)) },
        { "GUICharacterHeadInfo.UIHeadInfoPrefab", new Item("UIHeadInfo", typeof(GUIHeadInfoController)) },
        { "HotKeySlot.m_AttackEffect", new Item("AttackEffect", null) },
        { "HUDMessage.m_ObjMessagePrefab", new Item("Message", typeof(UILabel)) },
        { "MiniMapMgr.m_MotherZoneButton", new Item("ZoneButton", typeof(ZoneButtonState)) },
        { "NewInvenMenu.m_ItemTypeTapInfo", new Item("ItemTypeTab", typeof(ItemTypeTab)) },
        { "NewInvenMenu.m_ItemPerfab", new Item("InvenItemSlot", typeof(InvenItemSlot)) },
        { "Note.m_NoteInfoPrefab", new Item("NoteInfo", typeof(NoteInfo)) },
        { "PartyInvite.m_PartyInviteInfo", new Item("PartyInviteInfo", typeof(PartyInviteInfo)) },
        { "Post.m_DefaultPostInfo", new Item("PostInfo", typeof(PostInfo)) },
        { "RankList.m_DefaultRankInfo", new Item("RankInfo", typeof(RankInfo)) },
        { "RankList.m_KatokInviteObject", new Item("za_InviteKatokFriend", null) },
        { "RankList.m_InGameInviteObject", new Item("zb_InGameInviteFriend", null) },
        { "RankList.m_PrevRankObject", new Item("zc_PrevRank", null) },
        { "StagePickUpItem.m_ItemPerfab", new Item("InvenItemSlot", typeof(InvenItemSlot)) },
        { "StageSign.m_DownEffect", new Item("DownEffect", null) },
        { "StageSign.m_LockEffect", new Item("LockEffect", null) },
        { "EffectItemCard.m_LevelUpTweenPrefab", new Item("LevelUpTween", null) },
        { "MissionResultUI.m_MissionUIEffect", new Item("MissionUIEffect", null) },
    };

    // What each button, checkbox or text input of a script sends, and to which handler of the script
    // it belongs (the code sets an item's target itself). "@": it sits on the script's own object, as
    // the handler takes the script from the clicked object; else on a child of it.
    static readonly Dictionary<string, string> Handlers = new Dictionary<string, string>
    {
        { "AchieveList.m_Complete_Checkbox", "Click_Complete" },
        { "AchieveList.m_Playing_CheckBox", "Click_Playing" },
        { "AchieveList.m_Total_Checkbox", "Click_Total" },
        { "FriendAlarmInfo.m_Friend_BtnMsg", "Click_Friend_Btn" },
        { "FriendAlarmInfo.m_Info_BtnMsg", "@Click_Info_Btn" },
        { "FriendAlarmInfo.m_Note_BtnMsg", "Click_Note_Btn" },
        { "FriendJoinInfo.m_BtnMessage", "ClickJoinButton" },
        { "FriendAlarm.m_RecommandFriends", "ClickAcceptBuddyTap" },
        { "FriendAlarm.m_InvalidFriends", "ClickInvalidStatusTap" },
        { "GUILobbySettingPopup.m_BGMCheckBox", "OnBGMCheck" },
        { "GUILobbySettingPopup.m_ESCheckBox", "OnESCheck" },
        { "GUILobbySettingPopup.m_VIBCheckBox", "OnVIBCheck" },
        { "GUILobbySettingPopup.m_PACheckBox", "OnPACheck" },
        { "GUILobbySettingPopup.m_CouponInput", "GetInputText" },
        { "HUDMenuPopup.m_BGMCheckBox", "OnBGMCheck" },
        { "HUDMenuPopup.m_ESCheckBox", "OnESCheck" },
        { "HUDMenuPopup.m_VIBCheckBox", "OnVIBCheck" },
        { "PartyInvite.m_Friend_CheckBox", "Click_FriendList" },
        { "PartyInvite.m_User_Checkbox", "Click_UserList" },
        { "PartyInviteInfo.m_InfoButton", "ClickUserInfoBtn" },
        { "PartyInviteInfo.m_PartyButton", "ClickPartyReqBtn" },
        { "NewVirtualInputMgr.m_Input", "@InputText" },
        { "PostInfo.m_BtnMessage", "@ClickReceivePost" },
        { "RankInfo.m_HeartBtnMessage", "ClickHeartButton" },
        { "RankInfo.m_CharInfoBtnMessage", "@Click_Info_Btn" },
        { "StoreItemInfo.m_ButtonnMsg", "@ClickSelectItem" },
        { "StoreSlotData.m_ButtonMsg", "@ClickItemSlot" },
        { "StageLocalInfo.m_Left_BtnMsg", "ClickLeftBtn" },
        { "StageLocalInfo.m_Right_BtnMsg", "ClickRightBtn" },
        { "StageLocalInfo.m_World_BtnMsg", "ClickWorldBtn" },
        { "StageLocalInfo.m_Close_BtnMsg", "ClickLocalCloseBtn" },
        { "UpgradeItemInfo.m_BtnMessage", "@ClickSelectItem" },
    };

    // The handlers of the items wired in ScreenParts below.
    static readonly HashSet<string> HandlerNames = new HashSet<string>(Handlers.Values.Select(h => h.TrimStart('@')).Concat(new[]
    {
        "ClickSlot", "Click_Quick_Slot", "ClickSelectGachaItem", "ClickWorld", "ClickStageSign", "ClickOutSelectItem", "ClickSortBtn",
        "ClickKatokInviteFriend", "ClickInGameInviteFriend", "ClickPrevRank", "Click_NoteDetailInfo", "OnPressTooltipArea", "OnGUIEvent",
        "OnClick_Item",
    }));

    // Button handlers the code names otherwise than Click*, OnClick*, Close or *Btn/*Button(GameObject).
    static readonly HashSet<string> MoreHandlers = new HashSet<string> { "OnPreRankList", "OnStartGame", "OnSetQuick", "SelectDungeon", "InputChangeHotKeyGroup" };

    // Fields the code sets itself while it runs (a selection, a link to a manager, a copy it made), or
    // never reads: no inspector value, so the prefab leaves them empty.
    static readonly HashSet<string> SetByCode = new HashSet<string>
    {
        "BuffManager.m_HudBuffManager", "CustomUICheckBox.eventReceiver", "CustomUICheckBox.radioButtonRoot",
        "CustomUIGrid.pMainSpringPanel", "CustomUIGrid.pUIDraggablePanel", "EffectPackage.m_ParentRuntimeObjectData",
        "FriendJoin.m_FriendJoinGift", "GUIItemUpgrade.m_ActiveSelectEffect", "GUIItemUpgrade.m_SelectEffectData",
        "GUILobbySettingPopup.m_LinkParent", "HUDMenuPopup.m_LinkParent", "GUIStore.m_SelectGachaTypeInfo", "GUIStore.m_TargetTrans",
        "GachaTypeInfo.m_DragPanel", "GachaTypeInfo.m_Trans",
        "GotyaWindow.ActiveFCEffect_01", "GotyaWindow.ActiveFCEffect_02", "GotyaWindow.ActiveItemCard",
        "GotyaWindow.FCEffect_01", "GotyaWindow.FCEffect_02", "GotyaWindow.UpgradeItemCard",
        "InvenItemSlot.m_DragPanel", "InvenItemSlot.m_Trans", "ItemTypeTab.m_DragPanel", "ItemTypeTab.m_InvenMenu", "ItemTypeTab.m_Trans",
        "NewInvenMenu.m_CurItemType", "Note.m_TempNoteInfo", "Post.m_CurPostInfo", "CharacterBase.m_RuntimeObjectData",
        "CharacterSlotElement.m_LinkedObject", "GUIHUDChatWindow.pVirtualInput", "ZoneLoadingPage.pAtlasPrefab",
    };

    // Names the code's own paths give to objects that fields hold ("GUIStore/StorePanel" ...).
    static readonly Dictionary<string, string> Names = new Dictionary<string, string>
    {
        { "GUIStore.m_EffectObj", "Effect" }, { "GUIStore.m_Popup", "PopupPanel" }, { "GUIStore.m_Store", "StorePanel" },
        { "GUIBottomMenuBar.m_NewAchieve", "New_Achieve" }, { "GUIBottomMenuBar.m_NewFriend", "New_Friend" },
        { "CharacterSlotElement.m_WaitImage", "Wait_Image" }, { "GUIChatBtn.ChattingViewText", "GameChatView" },
        { "GUIMessageBox.m_ObjNormalOneBtn", "MessageBox_ONE_BTN" }, { "GUIMessageBox.m_ObjNormalTwoBtn", "MessageBox_TWO_BTN" },
        { "GUIWebView.m_ViewType1", "Type1" }, { "GUIWebView.m_ViewType2", "Type2" },
    };

    // The type of each of GUIMessageBox's boxes, as its GetMessageBox gives them.
    static readonly Dictionary<string, GUIMessageBox.eBOXTYPE> BoxTypes = new Dictionary<string, GUIMessageBox.eBOXTYPE>
    {
        { "m_ObjNormalOneBtn", GUIMessageBox.eBOXTYPE.NORMAL_ONE_BUTTON }, { "m_ObjNormalTwoBtn", GUIMessageBox.eBOXTYPE.NORMAL_TWO_BUTTON },
        { "m_ObjStageClear", GUIMessageBox.eBOXTYPE.STAGE_CLEAR }, { "m_ObjStageDead", GUIMessageBox.eBOXTYPE.STAGE_DEAD },
        { "m_ObjGotoTown", GUIMessageBox.eBOXTYPE.GOTO_TOWN }, { "m_ObjJoinFriend", GUIMessageBox.eBOXTYPE.JOIN_FRIEND },
        { "m_ObjPartyReqBtn", GUIMessageBox.eBOXTYPE.PARTY_REQ_BTN }, { "m_ObjPartyAcceptBtn", GUIMessageBox.eBOXTYPE.PARTY_ACCEPT_BTN },
        { "m_ObjPartyJoinBtn", GUIMessageBox.eBOXTYPE.PARTY_JOIN_BTN }, { "m_ObjPartyNoneBtn", GUIMessageBox.eBOXTYPE.PARTY_NONE_BTN },
        { "m_ObjPartyTwoBtn", GUIMessageBox.eBOXTYPE.PARTY_TWO_BTN }, { "m_ObjGUESTTwoBtn", GUIMessageBox.eBOXTYPE.GUESTMessage_TWO_BTN },
    };

    /// <summary>What the code names beyond the inspector fields, screen by screen.</summary>
    static void ScreenParts(Component script)
    {
        GameObject go = script.gameObject;
        switch (script.GetType().Name)
        {
            case "Achieve":
            {
                Achieve a = (Achieve)script;
                a.m_AchieveContents = Same(a.m_AchieveContents, a.m_ContentsInfo);
                a.m_AchieveList = Same(a.m_AchieveList, a.m_ListInfo);
                // the six tabs (each with its "new" mark) on the contents page, the back button on the list
                string[] tabs = { "Click_DailyEvent", "Click_Advanture", "Click_Monster", "Click_Item", "Click_Challenge", "Click_Social" };
                for (int i = 0; i < tabs.Length; i++)
                {
                    Transform tab = go.transform.Find(tabs[i]);
                    tab.parent = a.m_AchieveContents.transform;
                    a.m_ContentsInfo.m_NewObj[i].transform.parent = tab;
                }
                go.transform.Find("Click_BackBtn").parent = a.m_AchieveList.transform;
                break;
            }
            case "AchieveContents":
            {
                // one "new" mark per quest type (1..6) that Quest_BaseDataManager.Get_NewType gives
                AchieveContents c = (AchieveContents)script;
                c.m_NewObj = new GameObject[6];
                for (int i = 0; i < 6; i++) c.m_NewObj[i] = Child(go, "NewObj" + (i + 1));
                break;
            }
            case "GUIStore":
            {
                // a slot for each kind the store sells (Store_SlotDataManager.GetSlotData), a
                // sprite for each of the four gacha slots; what the store shows sits in StorePanel
                GUIStore store = (GUIStore)script;
                List<StoreSlotData> slots = new List<StoreSlotData>();
                foreach (STORE_SLOT_TYPE t in Enum.GetValues(typeof(STORE_SLOT_TYPE)))
                {
                    if (t == STORE_SLOT_TYPE.NONE) continue;
                    StoreSlotData slot = Script<StoreSlotData>(Child(store.m_SlotParent, t.ToString()), script);
                    slot.m_eSlotType = t;
                    slots.Add(slot);
                }
                store.m_SlotDataList = slots.ToArray();
                // the four box slots of the chosen gacha type stay beside the type strip; choosing one
                // shows its reward preview (m_GachaReward) in place of the store's slots (m_StoreSlot)
                GameObject gachaSlots = Child(go, "GachaSlotList");
                for (int i = 0; i < store.m_GachSlotDataList.Length; i++)
                {
                    store.m_GachSlotDataList[i] = Script<GachaSlotData>(Child(gachaSlots, "GachaSlot" + (i + 1)), script);
                    Wire(store.m_GachSlotDataList[i].gameObject, go, "ClickSelectGachaItem");
                }
                store.m_SlotParent.transform.parent = store.m_StoreSlot.transform;
                foreach (Component c in new Component[] { store.m_RewardItemListPanel, store.m_RewardItemPanel, store.m_GotyaAD01, store.m_GotyaAD02,
                    store.m_GotyaAD03, store.m_GotyaAD04, store.m_GotyaAD05, store.m_Bg_Image })
                    c.transform.parent = store.m_GachaReward.transform;
                Under(go, store.m_Store, store.m_Popup, store.m_EffectObj, store.m_BoxCollider.gameObject);
                foreach (Component c in new Component[] { store.m_PopupTweenPos, store.m_PopupName, store.m_PopupPriceIcon, store.m_PopupFriendPointPrice,
                    store.m_PopupCashPointPrice, store.m_PopupItemPrice, store.m_PopupItemDescrip, store.m_PopupNormarTypeIcon, store.m_PopupBuyLabel })
                    c.transform.parent = store.m_Popup.transform;
                foreach (string button in new[] { "ClickPopupBuyItem", "ClickClosePopup" })
                    store.m_Store.transform.Find(button).parent = store.m_Popup.transform;
                // the popup's counters: each a group with its count, its sprite one level below it
                // (SetPopupButton shows and hides a sprite's grandparent)
                Component[][] counters = { new Component[] { store.m_PopupGoldSprite, store.m_PopupMyGold }, new Component[] { store.m_PopupGemSprite, store.m_PopupMyGem },
                    new Component[] { store.m_PopupHeartSprite, store.m_PopupMyHeart }, new Component[] { store.m_PopupBagSprite, store.m_PopupMyInvenCount },
                    new Component[] { store.m_PopupFriendPoint, store.m_PopupMyFriendPoint } };
                foreach (Component[] counter in counters)
                {
                    GameObject group = Child(store.m_Popup, counter[1].name + "Counter");
                    counter[0].transform.parent = Child(group, "Button").transform;
                    counter[1].transform.parent = group.transform;
                }
                break;
            }
            case "CharInfo":
            case "CharInfo_Friend":
                // each equipment slot is a button taking its EquipItem
                foreach (EquipItem slot in go.GetComponentsInChildren<EquipItem>(true)) Wire(slot.gameObject, go, "ClickSlot");
                break;
            case "CharacterSlot":
            {
                // my slot and three members' (the code's path: CharacterSlot/MemberSlot/Wait_Image); each
                // job's button sprite is the button that changes to that job
                CharacterSlot party = (CharacterSlot)script;
                foreach (string name in new[] { "MySlot", "MemberSlot", "MemberSlot2", "MemberSlot3" })
                {
                    CharacterSlotElement slot = Script<CharacterSlotElement>(Child(go, name), script);
                    Wire(slot.m_BattleBtnSprite.gameObject, slot.gameObject, "BattleSisterChange");
                    Wire(slot.m_BerserkerBtnSprite.gameObject, slot.gameObject, "BerserkerChange");
                    Wire(slot.m_StemShootkerBtnSprite.gameObject, slot.gameObject, "StemShooterChange");
                    party.m_SlotList.Add(slot);
                }
                TutorialButton(party.m_SlotList[0].m_BerserkerBtnSprite.gameObject, GameTutorialManager.eStageTutorialBtn.StageTutorialBtn_SelectBerserker);
                TutorialButton(party.m_SlotList[0].m_StemShootkerBtnSprite.gameObject, GameTutorialManager.eStageTutorialBtn.StageTutorialBtn_SelectSteamShooter);
                break;
            }
            case "GUILobbyBase":
                TutorialButton(go.transform.Find("SelectDungeon").gameObject, GameTutorialManager.eStageTutorialBtn.StageTutorialBtn_DungeonButton);
                break;
            case "PartyInvite":
                TutorialButton(go.transform.Find("ClickSingleBtn").gameObject, GameTutorialManager.eStageTutorialBtn.StageTutorialBtn_StartGameButton);
                break;
            case "ChulCheck":
            {
                // a cell for each of the seven attendance days
                ChulCheck check = (ChulCheck)script;
                check.m_DayDataInfo = new List<ChulCheckInfo>();
                for (int i = 0; i < 7; i++) check.m_DayDataInfo.Add(Script<ChulCheckInfo>(Child(go, "Day" + (i + 1)), script));
                // the board asks for the day's reward when its slide-in ends
                check.m_TweenPostion.callWhenFinished = "EndTweenPosition";
                break;
            }
            case "GUIItemUpgrade":
            {
                // four material slots, each with the place of its effect; the sort buttons "1".."6"
                GUIItemUpgrade upgrade = (GUIItemUpgrade)script;
                upgrade.m_SelectItemSlot = new InvenItemSlot[4];
                upgrade.m_LinkedEffect = new GameObject[4];
                for (int i = 0; i < 4; i++)
                {
                    upgrade.m_SelectItemSlot[i] = Script<InvenItemSlot>(Child(go, "SelectItemSlot" + (i + 1)), script);
                    Wire(upgrade.m_SelectItemSlot[i].gameObject, go, "ClickOutSelectItem");
                    upgrade.m_LinkedEffect[i] = Child(upgrade.m_SelectItemSlot[i].gameObject, "Effect");
                }
                SortButtons(upgrade.m_PopupTweenScale.gameObject, go);
                break;
            }
            case "NewInvenMenu":
                SortButtons(((NewInvenMenu)script).m_PopupTweenScale.gameObject, go);
                // the item cards' grid in its draggable panel, that in the item panel (a card finds the
                // panel two levels up, the menu two levels above the panel)
                ((NewInvenMenu)script).m_InvenItemGrid.transform.parent = ((NewInvenMenu)script).m_InvenDraggablePanel.transform;
                ((NewInvenMenu)script).m_InvenDraggablePanel.transform.parent = ((NewInvenMenu)script).m_InvenItemPanel.transform;
                break;
            case "Skill_Window_Ui":
            {
                // eight skill icons (Equip_Skill, the index into the skill list) and six quick
                // slots (SkillDataSlot, numbered from 1), each a button with its markers
                Skill_Window_Ui skills = (Skill_Window_Ui)script;
                skills.m_Select_Skill = new UISprite[8];
                skills.m_Slot_Skill_Select = new UISprite[8];
                for (int i = 0; i < 8; i++)
                {
                    GameObject icon = Child(go, "Skill" + (i + 1));
                    icon.AddComponent<Equip_Skill>().My_Num = i;
                    Wire(icon, go, "ClickSlot");
                    skills.m_Select_Skill[i] = Child(icon, "Icon").AddComponent<UISprite>();
                    skills.m_Slot_Skill_Select[i] = Child(icon, "Select").AddComponent<UISprite>();
                }
                skills.Slot_Data = new SkillDataSlot[6];
                skills.m_Select_Img = new UISprite[6];
                skills.m_Choice_Img = new UISprite[6];
                for (int i = 0; i < 6; i++)
                {
                    skills.Slot_Data[i] = Script<SkillDataSlot>(Child(go, "QuickSlot" + (i + 1)), script);
                    skills.Slot_Data[i].My_Num = i + 1;
                    Wire(skills.Slot_Data[i].gameObject, go, "Click_Quick_Slot");
                    skills.m_Select_Img[i] = Child(skills.Slot_Data[i].gameObject, "Select").AddComponent<UISprite>();
                    skills.m_Choice_Img[i] = Child(skills.Slot_Data[i].gameObject, "Choice").AddComponent<UISprite>();
                }
                break;
            }
            case "ControlStickBall":
            {
                // the ball the stick moves, found by its tag; its parent is the stick's centre, 160
                // pixels in from the bottom left corner; a finger within half the screen takes the
                // stick, the ball goes up to 100 from the centre
                ControlStickBall stick = (ControlStickBall)script;
                go.transform.localPosition = new Vector3(160f, 160f, 0f);
                Child(go, "ControlStickBallObject").tag = "ControlStickBall";
                stick.m_MaxClickDistance = new Vector2(0.5f, 0.5f);
                stick.m_RenderMaxDistance = new Vector2(100f, 100f);
                // the finger object bound to the stick: a finger that lands in the screen's lower
                // left quarter moves the character the way it lies from the stick's centre
                FingerObject finger = go.AddComponent<FingerObject>();
                finger.FingerType = FingerTypes.Stick;
                finger.InputMessage = InputMessages.MoveDirection;
                finger.m_BindingControlStick = true;
                finger.FingerConditions = new[] { new FingerCondition { From = FingerTarget.StartFinger, To = FingerTarget.StartFinger,
                    Conditions = new[] { new FingerConditionVariables { Types = FingerConditionTypes.Area, ScaledArea = true,
                        areaSubType = AreaSubType.FromFinger, CompareOption = VariableCompareOption.Equare, Area = new Rect(0f, 0f, 0.5f, 0.5f) } } } };
                break;
            }
            case "FriendJoinInfo":
                ((FriendJoinInfo)script).m_RootObject = Same(((FriendJoinInfo)script).m_RootObject, script);
                break;
            case "GUIBuffTooltip":
            {
                // the area held down to show the buffs
                GameObject area = Child(go, "TooltipArea");
                Wire(area, go, "OnPressTooltipArea");
                area.GetComponent<UIButtonMessage>().trigger = UIButtonMessage.Trigger.OnPress;
                UIButtonMessage release = area.AddComponent<UIButtonMessage>();
                release.target = go;
                release.functionName = "OnReleaseTooltipArea";
                release.trigger = UIButtonMessage.Trigger.OnRelease;
                break;
            }
            case "HotKeySlot":
                // pressed through its UIButtonScale (HotKeySlot.OnPress), its size a BoxCollider
                go.AddComponent<UIButtonScale>();
                if (go.GetComponent<Collider>() == null) go.AddComponent<BoxCollider>();
                break;
            case "HUDHotKeySlot":
            {
                // the slots it finds by name: attack, avoid and three quick slots
                foreach (string name in new[] { "AttackButton", "AvoidButton", "HotKeySlot_0", "HotKeySlot_1", "HotKeySlot_2" })
                    Script<HotKeySlot>(Child(go, name), script);
                break;
            }
            case "MiniMapMgr":
            {
                MiniMapMgr map = (MiniMapMgr)script;
                map.gameObject.AddComponent<TweenPosition>();
                Wire(Child(map.m_MotherZoneButton, "Button"), map.m_MotherZoneButton, "OnGUIEvent");
                break;
            }
            case "NewGUIResultEffect":
            {
                // the parts it finds by name (ConnectWidget)
                Transform effect = Child(go, "Clear_Effect").transform;
                Child(effect.gameObject, "Clear_ClearText").AddComponent<TweenScale>();
                Child(effect.gameObject, "Clear_DungeonText").AddComponent<TweenScale>();
                GameObject flash = Child(effect.gameObject, "Clear_Effect");
                flash.AddComponent<TweenScale>();
                flash.AddComponent<TweenColor>();
                GameObject random = Child(go, "Clear_Random");
                Child(random, "SelectTime").AddComponent<UILabel>();
                GameObject rewardBase = Child(random, "Base");
                Child(rewardBase, "Title_Label").AddComponent<UILabel>();
                Child(rewardBase, "Help_Label").AddComponent<UILabel>();
                GameObject icons = Child(random, "ItemIconList");
                for (int i = 0; i < 8; i++)
                {
                    GameObject item = Child(icons, "Item_" + i);
                    item.AddComponent<TweenPosition>();
                    item.AddComponent<BoxCollider>();
                    Child(item, "Mark").AddComponent<UISprite>();
                    Child(item, "Icon").AddComponent<UISprite>();
                    Child(item, "Base").AddComponent<UISprite>();
                    Child(item, "Name").AddComponent<UILabel>();
                }
                break;
            }
            case "Note":
            {
                // the list, the send form and the detail (its operator and player parts), which
                // Note_TypeState shows one at a time; the detail's left button sits in LeftBtn_Hidden
                Note note = (Note)script;
                foreach (Component c in new Component[] { note.m_Panel, go.transform.Find("Click_Event") })
                    c.transform.parent = note.m_NoteMain.transform;
                note.m_NoneNoteImg.transform.parent = note.m_NoteMain.transform;
                foreach (Component c in new Component[] { note.m_NickNameInput, note.m_SendMsgInput, go.transform.Find("Click_MsgSend") })
                    c.transform.parent = note.m_NoteSend.transform;
                foreach (Component c in new Component[] { note.m_LeftBtn_Lebel, go.transform.Find("Click_DetailLeft") })
                    c.transform.parent = note.m_LeftBtn_Hidden.transform;
                foreach (Component c in new Component[] { note.m_GMItemCount, note.m_GMItemName, note.m_GMItemIcon })
                    c.transform.parent = note.m_GMItemInfo.transform;
                foreach (Component c in new Component[] { note.m_GMDetailMsg, note.m_GMItemInfo.transform, note.m_GetItmeImg })
                    c.transform.parent = note.m_GMDetails.transform;
                note.m_UserDetailMsg.transform.parent = note.m_UserDetails.transform;
                foreach (Component c in new Component[] { note.m_DetailTime, go.transform.Find("Click_Delete"), note.m_LeftBtn_Hidden.transform,
                    note.m_GMDetails.transform, note.m_UserDetails.transform })
                    c.transform.parent = note.m_NoteDetailInfo.transform;
                break;
            }
            case "NoteInfo":
                Wire(go, go, "Click_NoteDetailInfo");
                break;
            case "PostInfo":
                ((PostInfo)script).m_RootObject = Same(((PostInfo)script).m_RootObject, script);
                break;
            case "UITooltip":
                ((UITooltip)script).text = Child(go, "Label").AddComponent<UILabel>();
                break;
            case "GUIChatBtn":
            {
                // LobbyChatBtn/GameChatView/ChatViewMessage, as the code's path has it
                GUIChatBtn chat = (GUIChatBtn)script;
                chat.ChatViewMessage.transform.parent = chat.ChattingViewText.transform;
                break;
            }
            case "GUIHUDChatWindow":
            {
                // found through NGUIMgr; each tab a button with its label; the input it instantiates
                GUIHUDChatWindow chat = (GUIHUDChatWindow)script;
                go.AddComponent<GUIWidgetGroup>();
                foreach (GameObject tab in new[] { chat.pWorldChatTab, chat.pFriendChatTab, chat.pPartyChatTab })
                {
                    tab.AddComponent<UIImageButton>().target = tab.AddComponent<UISprite>();
                    Child(tab, "Label").AddComponent<UILabel>();
                }
                chat.TextList.textLabel = Child(chat.TextList.gameObject, "Label").AddComponent<UILabel>();
                // the code's path: GUIHUDChatWindow/Dialog/MainChatWindow, which it hides when closed
                Under(go, chat.MainChatWindow, chat.Dialog);
                chat.MainChatWindow.transform.parent = chat.Dialog.transform;
                break;
            }
            case "GUIMessageBox":
            {
                // each box knows its type (the handlers close the box of the type it gives them) and
                // sends its buttons' handlers to the message box: OK the left, Cancel the right
                foreach (FieldInfo f in typeof(GUIMessageBox).GetFields())
                {
                    GUIMessageBoxController box = f.GetValue(script) as GUIMessageBoxController;
                    if (box == null) continue;
                    box.m_eBoxType = BoxTypes[f.Name];
                    box.m_ObjEventReceiver = Same(box.m_ObjEventReceiver, script);
                    Wire(Child(box.gameObject, "OK"), box.gameObject, "LeftFunc");
                    if (f.Name != "m_ObjNormalOneBtn" && f.Name != "m_ObjStageClear") Wire(Child(box.gameObject, "Cancel"), box.gameObject, "RightFunc");
                    if (f.Name == "m_ObjStageDead" || f.Name == "m_ObjGotoTown")
                    {
                        Child(box.gameObject, "Dead_Time").AddComponent<UILabel>();
                        Child(box.gameObject, "Dead_Life").AddComponent<UILabel>();
                    }
                }
                break;
            }
            case "NewVirtualInputMgr":
                ((NewVirtualInputMgr)script).m_Input.label = Child(((NewVirtualInputMgr)script).m_Input.gameObject, "Label").AddComponent<UILabel>();
                break;
            case "ZoneLoadingPage":
            {
                // the fade-in tween whose end moves the player out of the zone (OnFinish)
                ZoneLoadingPage page = (ZoneLoadingPage)script;
                page.m_MainImage.AddComponent<UISlicedSprite>();
                page.m_ToolTipString.AddComponent<CustomUILabel>();
                page.m_MainImage.transform.parent = page.m_MainUI.transform;
                page.m_MainUI.AddComponent<UISprite>();
                page.m_MainUI.AddComponent<TweenAlpha>();
                break;
            }
            case "GUIBottomMenuBar":
            {
                // the code's paths: GUIBottomMenuBar/AchieveBtn/New_Achieve, GUIBottomMenuBar/FriendJoinSelect/New_Friend
                GUIBottomMenuBar bar = (GUIBottomMenuBar)script;
                UnityEngine.Object.DestroyImmediate(go.transform.Find("ClickAchieve").gameObject);
                Wire(bar.m_AchieveBtn, go, "ClickAchieve");
                bar.m_NewAchieve.transform.parent = bar.m_AchieveBtn.transform;
                go.transform.Find("ClickFriendJoinSelect").name = "FriendJoinSelect";
                bar.m_NewFriend.transform.parent = go.transform.Find("FriendJoinSelect");
                break;
            }
            case "RankList":
            {
                // the rows after the ranks: each a button the code points at the list
                RankList rank = (RankList)script;
                Wire(Child(rank.m_KatokInviteObject, "Button"), rank.m_KatokInviteObject, "ClickKatokInviteFriend");
                Wire(Child(rank.m_InGameInviteObject, "Button"), rank.m_InGameInviteObject, "ClickInGameInviteFriend");
                Wire(Child(rank.m_PrevRankObject, "Button"), rank.m_PrevRankObject, "ClickPrevRank");
                break;
            }
            case "ResultScore":
                Script<ResultScore_Popup>(((ResultScore)script).m_ResultScorePopup, script);
                break;
            case "GUILobbySettingPopup":
            {
                // three pages the code switches between: the settings (the buttons it shows and
                // hides are the ones tapped), the credits (scrolled by ScreenTween) and the coupon
                GUILobbySettingPopup set = (GUILobbySettingPopup)script;
                string[] buttons = { "LogOutBtn", "Click_LogOut", "GameOutBtn", "Click_GameOut", "KakaoLoginBtn", "Click_KatokLogin",
                    "KatokProfileBtn", "Click_UseProfileImage", "CouponBtn", "Click_Cupon", "LogoBtn", "Click_CyronexLogo" };
                for (int i = 0; i < buttons.Length; i += 2)
                {
                    UnityEngine.Object.DestroyImmediate(go.transform.Find(buttons[i + 1]).gameObject);
                    Wire(go.transform.Find(buttons[i]).gameObject, go, buttons[i + 1]);
                }
                set.m_KatokProfileLabel.transform.parent = set.m_KatokProfileBtn.transform;
                foreach (Component c in new Component[] { set.m_BGMCheckBox, set.m_ESCheckBox, set.m_VIBCheckBox, set.m_PACheckBox, set.m_BG_Label,
                    set.m_Effect_Label, set.m_Vibration_Label, set.m_Push_Label, set.m_VersionLabel, set.m_UserIDLabel })
                    c.transform.parent = set.m_SettingPopup.transform;
                foreach (GameObject b in new[] { set.m_LogOutBtn, set.m_GameOutBtn, set.m_KakaoLoginBtn, set.m_KatokProfileBtn, set.m_CouponBtn, set.m_LogoBtn,
                    go.transform.Find("Click_CreateMans").gameObject })
                    b.transform.parent = set.m_SettingPopup.transform;
                set.m_ScreenTween.transform.parent = set.m_ShowNamePopup.transform;
                foreach (UILabel l in new[] { set.m_Title_Label, set.m_Part_Label, set.m_Position_Label, set.m_Name_Label })
                    l.transform.parent = set.m_ScreenTween.transform;
                foreach (Component c in new Component[] { set.m_CouponLabel_1, set.m_CouponLabel_2, set.m_CouponLabel_3, set.m_CouponInput,
                    go.transform.Find("Click_CouponOk") })
                    c.transform.parent = set.m_CouponPopup.transform;
                break;
            }
            case "StageSelectMap":
            {
                // the world map's seven themes and a prefab for each theme's local map
                StageSelectMap map = (StageSelectMap)script;
                for (int i = 0; i < 7; i++)
                {
                    StageWorldInfo world = Script<StageWorldInfo>(Child(map.m_World_Stage, "World" + (i + 1)), script);
                    world.m_WorldIndex = i;
                    Wire(world.gameObject, go, "ClickWorld");
                    map.m_StageWorldInfo.Add(world);
                }
                // the tutorial marks the first world, and the local map over its first stage
                TutorialButton(map.m_StageWorldInfo[0].gameObject, GameTutorialManager.eStageTutorialBtn.StageTutorialBtn_SelectStageButton);
                TutorialButton(map.m_Local_Stage, GameTutorialManager.eStageTutorialBtn.StageTutorialBtn_SelectZoneButton);
                for (int i = 0; i < map.m_ThemePrefab.Length; i++) map.m_ThemePrefab[i] = ItemPrefab("Theme" + (i + 1), typeof(StageLocalInfo), new List<Component>());
                break;
            }
            case "StageLocalInfo":
            {
                // a theme's four stage signs, and its buttons one level below their objects
                StageLocalInfo local = (StageLocalInfo)script;
                local.m_StageSign = new List<StageSign>();
                for (int i = 0; i < 4; i++)
                {
                    StageSign sign = Script<StageSign>(Child(go, "StageSign_0" + (i + 1)), script);
                    Wire(sign.gameObject, go, "ClickStageSign");
                    local.m_StageSign.Add(sign);
                }
                local.m_Left_BtnMsg.transform.parent = local.m_LeftButton.transform;
                local.m_Right_BtnMsg.transform.parent = local.m_RightButton.transform;
                local.m_World_BtnMsg.transform.parent = Child(go, "WorldButton").transform;
                local.m_Close_BtnMsg.transform.parent = Child(go, "CloseButton").transform;
                break;
            }
            case "StageSign":
                ((StageSign)script).m_OpenPos.AddComponent<TweenPosition>();
                break;
            case "PartyInviteInfo":
            {
                // the row's three signal bars (Set_Wifi lights one to three by the player's ping)
                PartyInviteInfo row = (PartyInviteInfo)script;
                row.Wifi_Img = new UISprite[3];
                for (int i = 0; i < 3; i++) row.Wifi_Img[i] = Child(go, "Wifi" + (i + 1)).AddComponent<UISprite>();
                break;
            }
        }
    }

    /// <summary>The stage tutorial's marker slot the button takes (GameTutorialSelectBTN: the button's number - 1).</summary>
    static void TutorialButton(GameObject button, GameTutorialManager.eStageTutorialBtn number)
    {
        button.AddComponent<GameTutorialSelectBTN>().nStateIndex = (int)number - 1;
    }

    /// <summary>The sort popup's buttons, named by the order they choose (the handler reads the name).</summary>
    static void SortButtons(GameObject popup, GameObject screen)
    {
        for (int i = 1; i <= 6; i++) Wire(Child(popup, i.ToString()), screen, "ClickSortBtn");
    }

    /// <summary>Adds the script to the object and fills it (owner: the script whose part it is).</summary>
    static T Script<T>(GameObject go, params Component[] owner) where T : Component
    {
        T script = go.AddComponent<T>();
        Fill(script, new List<Component>(owner));
        return script;
    }

    /// <summary>The object of a script part stands for a GameObject field too: the empty one made for that field goes.</summary>
    static GameObject Same(GameObject made, Component part)
    {
        UnityEngine.Object.DestroyImmediate(made);
        return part.gameObject;
    }

    /// <summary>Moves the screen's other children under the container, but for those named.</summary>
    static void Under(GameObject screen, GameObject container, params GameObject[] keep)
    {
        foreach (Transform t in new List<Transform>(Children(screen.transform)))
            if (t.gameObject != container && Array.IndexOf(keep, t.gameObject) < 0) t.parent = container.transform;
    }

    static IEnumerable<Transform> Children(Transform t)
    {
        for (int i = 0; i < t.childCount; i++) yield return t.GetChild(i);
    }
}
