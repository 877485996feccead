// Stand-in of the game's game server: one account's game state, kept in memory while the servers run:
// what AckLoadClientInfo sends (the client data, the characters with their equipment, the bag). The
// client has no request that makes a character, so a new account starts with one of each job (the lobby's
// character slot switches between them): the first row of each job in Character_Base at level 1, with its
// class and job, its level's stats from Character_LevelUp and its starting equipment from
// Character_EquipBase; it plays the first. Its purse holds what the servers were started with, and its
// tutorials are still to play only when the servers were started so.
using System.Collections.Generic;

class GameAccount
{
    public readonly TClient Client = new TClient();
    long m_lastItemUUID;

    public GameAccount(Account account, int platformCode, GameData data)
    {
        m_lastItemUUID = account.GUID * 1000000;
        TClientData client = Client.m_ClientData;
        client.Init();
        client.m_strNickname = account.Nickname;
        client.m_strUserID = account.UserID;
        client.m_cPlatFormCode = (sbyte)platformCode;
        client.m_cUserType = (sbyte)platformCode;
        client.m_nGem = data.StartGems;
        if (data.TutorialsPlayed)
            client.m_cTutorialDungeon = client.m_cTutorialReady = client.m_cTutorialInven = client.m_cTutorialStore = client.m_cTutorialSkill = 1;

        List<CharacterBaseTemplateData> templates = data.FirstCharacters();
        if (templates.Count == 0)
        {
            System.Console.WriteLine("[game] Character_Base has no row: " + account.UserID + " starts with no character");
            return;
        }
        foreach (CharacterBaseTemplateData template in templates)
            Client.m_vecCharacter.Add(NewCharacter(account.GUID * 100 + Client.m_vecCharacter.Count + 1, template));
        client.m_snLastConnectCharID = Client.m_vecCharacter[0].m_nCharSN;
    }

    /// <summary>A character of the template at level 1, with its level's stats and its starting equipment.</summary>
    TCharacterTotalInfo NewCharacter(long charSN, CharacterBaseTemplateData template)
    {
        TCharacterTotalInfo character = new TCharacterTotalInfo();
        character.m_nCharSN = charSN;
        TCharacterData avatar = character.m_CharacterDataEx.m_CharacterData;
        avatar.m_cClassID = (sbyte)template.int_ClassID;
        avatar.m_cJobID = (sbyte)template.int_JobID;
        TObjectData body = character.m_CharacterDataEx.m_ObjectData;
        body.m_nTemplateID = template.int_CharTID;
        body.m_cLevel = 1;
        body.m_cTeamID = (sbyte)DEF_TEAM_ID.TEAM_ID_ONE;
        body.m_fMoveSpd = template.float_MoveSpd;
        body.m_fMaxSpd = template.float_MoveSpd;
        body.m_fCriRate = template.float_CriRate;
        body.m_fCounterAddDmgRate = template.float_CounterAddDmgRate;
        body.m_fAtkDistance = template.float_AtkDistance;
        body.m_fAtkRange = template.float_AtkRange;
        body.m_fAtkheight_S = template.float_Atkheight_S;
        body.m_fAtkheight_E = template.float_Atkheight_E;
        SetLevelStats(body, avatar);

        CharacterEquipTemplateData equipment = CharacterEquipTemplateManager.instance.FindCharEquipTemplate(template.int_CharTID);
        if (equipment != null)
            foreach (int itemTID in new[] { equipment.int_HairItemID, equipment.int_shoulderID, equipment.int_ChestID, equipment.int_armsID,
                equipment.int_legsID, equipment.int_footID, equipment.int_WeaponID, equipment.int_FaceID })
            {
                ItemTemplateData item = itemTID != 0 ? ItemTemplateManager.instance.FindItemTemplate(itemTID) : null;
                if (item == null)
                    continue;
                character.m_vecEquipItem.Add(NewItem(item, (short)item.int_EquipSlotID));
                TAppearenceData look = new TAppearenceData();
                look.m_nTemplateID = itemTID;
                avatar.m_vecAppearence.Add(look);
            }
        return character;
    }

    /// <summary>The character's Character_LevelUp row of that level, null past the last.</summary>
    public static CharacterLevelTemplateData LevelRow(TCharacterData avatar, int level)
    {
        return CharacterLevelTemplateManager.instance.FindCharLevelTemplate(avatar.m_cClassID * 100000 + avatar.m_cJobID * 1000 + level);
    }

    /// <summary>The HP, MP and fighting stats of the character's level (Character_LevelUp).</summary>
    public static void SetLevelStats(TObjectData body, TCharacterData avatar)
    {
        CharacterLevelTemplateData level = LevelRow(avatar, body.m_cLevel);
        if (level == null)
            return;
        body.m_nMaxHP = body.m_nHP = level.int_MaxHp;
        body.m_nMaxMP = body.m_nMP = level.int_MaxMp;
        body.m_sPhyAtk = (short)level.int_PhyAtk;
        body.m_sPhyDef = (short)level.int_PhyDef;
        body.m_sPhyCri = (short)level.int_PhyCri;
        body.m_sPhyHit = (short)level.int_PhyHit;
        body.m_sEva = (short)level.int_Eva;
    }

    /// <summary>A new item of the template, with a UUID of its own among all accounts' items.</summary>
    public TItem NewItem(ItemTemplateData template, short slotIndex)
    {
        TItem item = new TItem();
        item.m_llItemUUID = ++m_lastItemUUID;
        item.m_nItemTemplateID = template.int_ItemTID;
        item.m_sSlotIndex = slotIndex;
        item.m_sItemCount = 1;
        item.m_cItemGrade = (sbyte)template.int_ItemGrade;
        // the skills a weapon links (the Character_SkillLearn rows its Item_Base row names)
        foreach (int skill in new[] { template.int_LinkSkillLearnGroupTID01, template.int_LinkSkillLearnGroupTID02 })
            if (skill > 0)
                item.m_vecLinkSkillLearnTID.Add(skill);
        return item;
    }

    /// <summary>The character the account plays: the one it last played.</summary>
    public TCharacterTotalInfo Character
    {
        get
        {
            foreach (TCharacterTotalInfo character in Client.m_vecCharacter)
                if (character.m_nCharSN == Client.m_ClientData.m_snLastConnectCharID)
                    return character;
            return null;
        }
    }
}
