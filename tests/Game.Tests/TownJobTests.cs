// The town jobs (6 the town, 20 the tutorial, 21 sound), from the start's own scenes:
// StartScene patches the tables from start/patch, the game server stand-in (in-process, with the same
// tables) logs the account in where the login scene would, and the server's answers bring the client
// through ShowCase2 into the town, where the lobby's buttons are tapped as a player taps them.
using System;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class TownJobTests : TownJobTest
{
    Account m_me;

    /// <summary>The start up to its login scene, then the account "Tom" logged in and brought into the town.</summary>
    void IntoTheTown()
    {
        ToTheLogin(new GameData(Patch));
        m_me = SignIn("tom", "Tom");
        LogIn("tom", m_me);
        UntilTheLobby();
    }

    static string Sprite(string path)
    {
        return GameObject.Find(path).GetComponent<UISprite>().spriteName;
    }

    [Fact]
    public void TheLobbyShowsTheCharacterAndItsSlotSwitchesToTheAccountsOtherJob()
    {
        IntoTheTown();
        Assert.True(NGUIMgr.instance.FindUIComponent("GUILobbyBase").gameObject.activeInHierarchy);
        Assert.True(NGUIMgr.instance.FindUIComponent("GUIBottomMenuBar").gameObject.activeInHierarchy);
        Assert.Equal("Lv.1 Tom", GameObject.Find("GUICharacterHeadInfo/UIHeadInfo(Clone)/LabelNickName").GetComponent<UILabel>().text);
        Assert.Equal(-5.82f, ObjectMgr.instance.m_MyCharObjectInfo.transform.position.x, 3);

        UICamera.Click(GameObject.Find("MySlot/StemShootkerBtnSprite"));
        RunUntil(() => Sprite("MySlot/StemShootkerBtnSprite") == "Lobby_Suteam");
        Assert.Equal("Lobby_Bersercer_D", Sprite("MySlot/BerserkerBtnSprite"));
        Assert.Equal((int)JOB_ID.STEAMSHOOTER, RegistrationCharacterManager.instance.m_CurSelectCharData.GetJobID());
        Assert.Equal(4, ObjectMgr.instance.m_MyCharObjectInfo.runtimeObjectData.tObject.templateID);
        Assert.Equal(4, m_me.Game.Character.m_CharacterDataEx.m_ObjectData.m_nTemplateID);
    }

    [Fact]
    public void TheFirstPlaysTutorialTalksThenLeadsFromTheMarkedDungeonButtonToTheStageMap()
    {
        IntoTheTown();
        // A new player's stage tutorial, which the manager starts once the notices and the attendance are
        // through (the web view shows its notices once a run), begins with the guide's talk.
        GameTutorialManager.instance.StartStageTutorial();
        RunUntil(() => GameObject.Find("DialogData") != null);
        Assert.Equal("Welcome to the town!", GameObject.Find("DialogData").GetComponent<UILabel>().text);
        UICamera.Click(GameObject.Find("ClickNextBtuuon"));
        UICamera.Click(GameObject.Find("ClickNextBtuuon"));

        RunUntil(() => GameObject.Find("SelectDungeon/CheckTouchButton") != null);
        Assert.Equal("Tap the dungeon button.", GameObject.Find("GameTutorialMessage/MessageText").GetComponent<UILabel>().text);
        // Meanwhile the lobby's other buttons wait: the store stays shut.
        UICamera.Click(GameObject.Find("GUIBottomMenuBar/ClickShop"));
        Assert.False(((GUIStore)NGUIMgr.instance.FindUIComponent("GUIStore")).m_Store.activeInHierarchy);
        UICamera.Click(GameObject.Find("GUILobbyBase/SelectDungeon"));
        RunUntil(() => GameObject.Find("World1/CheckTouchButton") != null);
        Assert.Equal("Choose the forest.", GameObject.Find("GameTutorialMessage/MessageText").GetComponent<UILabel>().text);
    }

    [Fact]
    public void TheFirstPlaysQuickSlotSkillIsOneTheSkillWindowShows()
    {
        IntoTheTown();
        // In the stage tutorial the quick slot holds skill key 16, and the lobby's reset (as the dungeon
        // readies) opens the skill window on it.
        GameTutorialManager.instance.StartStageTutorial();
        RunUntil(() => GameObject.Find("DialogData") != null);
        ((GUIBottomMenuBar)NGUIMgr.instance.FindUIComponent("GUIBottomMenuBar")).OpenDialog(OPEN_DIALOG_TYPE.RESET);
        Skill_Window_Ui window = (Skill_Window_Ui)NGUIMgr.instance.FindUIComponent("Skill_Window_Ui");
        Assert.Equal("skill_101", window.Slot_Data[0].m_Slot_Skill.spriteName);
    }

    [Fact]
    public void TheTownPlaysItsZoneMusicAndAMenuTapItsMenuSound()
    {
        IntoTheTown();
        Assert.True(SoundMgr.instance.IsPlayBGM("bgm_town"));
        Assert.True(GameObject.Find("bgm_town").GetComponent<AudioSource>().isPlaying);

        UICamera.Click(GameObject.Find("MySlot/StemShootkerBtnSprite"));
        RunUntil(() => GameObject.Find("ui_tab") != null);
        Assert.True(GameObject.Find("ui_tab").GetComponent<AudioSource>().isPlaying);
    }
}
