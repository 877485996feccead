/*
 * Keeps the registered CAvatar characters and the current selection in a singleton that survives
 * scene loads and is reached through instance. In local play, SetLocalPlayData builds three fixed
 * characters from base, level and equip templates and hands each to AddRegCharacter, which merges
 * default equipment with stored appearance items before appending. In network mode that method
 * returns at once, and SetTCharacterData later refreshes entries by CharSN. Selection and lookup
 * methods search the same list by index, job ID or CharSN, and the ranking and top-level helpers
 * aggregate over it, some together with the stage template table.
 */
using UnityEngine;

using System.Collections.Generic;

// 로컬 플레이 관리
public class RegistrationCharacterManager : MonoBehaviour
{
    /// <summary>
    /// Selected character; the Select methods point it at an entry of m_RegCharContainer, and
    /// ResetData sets it to null.
    /// </summary>
    public CAvatar m_CurSelectCharData ;
    /// <summary>
    /// Registered characters in insertion order; Release sets it to null, after which the
    /// null-guarded methods treat it as empty.
    /// </summary>
    public List<CAvatar> m_RegCharContainer = new List<CAvatar>() ;

    private static RegistrationCharacterManager s_instance = null ;
    /// <summary>
    /// Lazily resolves the singleton: reuse s_instance, else search the scene, else log an error
    /// and create a new GameObject with the component. AddComponent runs Awake at once, and since
    /// s_instance is still null at that point, Awake registers the new component and marks it to
    /// survive scene loads before the assignment below stores the same object.
    /// </summary>
    public static RegistrationCharacterManager instance
    {
        get
        {
            if( null == s_instance )
            {
                s_instance = FindObjectOfType( typeof( RegistrationCharacterManager ) ) as RegistrationCharacterManager ;
                if( null == s_instance )
                {
                    Debug.LogError( "RegistrationCharacterManager" ) ;
                    
                    GameObject container = new GameObject() ;
                    container.name = "RegistrationCharacterManager" ;
                    s_instance   = container.AddComponent( typeof( RegistrationCharacterManager ) ) as RegistrationCharacterManager ;
                }
            }
            return s_instance ;
        }
    }

    /// <summary>
    /// Only the first instance to wake registers itself and persists; a later duplicate is left as
    /// it is and does not replace s_instance.
    /// </summary>
    public void Awake()
    {
        if( null == s_instance )
        {
            DontDestroyOnLoad( this ) ;
            s_instance = this ;
        }
    }
    
    // 로컬에서 플레이하기 때문에 로컬에서만 쓰이는 캐릭터 정보
    public void SetLocalPlayData()
    {
        Util.DebugLog( "SetLocalPlayData---------------------------------------" ) ;

        // 네트워크 모드의 경우에는 SetLocalPlayData가 아니라 SetUserPlayData를 호출해야한다.
        if( NetworkMng.instance.UseNetworkMode == true )
            return ;
        
        // Starts from an empty list so repeated calls don't accumulate characters.
        ClearRegCharacter() ;

        List<int> vecChar = new List<int>() ;
        
        vecChar.Add( 101001 ) ;     // 격검사_웨인스
        vecChar.Add( 404001 ) ;     // 소환술사_미스라
        vecChar.Add( 505001 ) ;     // 암살자_시아

        // Characters get consecutive ids starting here (10, 11, 12), and the user name is set to
        // the starting value "10" before the loop advances it.
        int id = 10 ;
        
        DataMgr.instance.m_MyInfo.Init() ;
        DataMgr.instance.m_MyInfo.SetUserName( id.ToString() ) ;

        foreach( int iter in vecChar )
        {
            CharacterBaseTemplateData pCharacterData = CharacterBaseTemplateManager.instance.GetTemplateData( iter ) ;
            if( pCharacterData == null )
            {
                Debug.LogError( "null == Character TemplateData" ) ;
                // Returns with the characters built so far still registered; the remaining entries
                // are skipped.
                return ;
            } 

            CAvatar   pCharacter = new CAvatar() ;

            pCharacter.id           = id ;
            pCharacter.SetNickName( pCharacterData.text_CharPrefabName ) ;
            pCharacter.templateID   = pCharacterData.int_CharTID ;
            pCharacter.level        = 1 ;
            pCharacter.ay           = (sbyte)( AngleType.eNone ) ;
            pCharacter.state        = (short)( objectState.normal ) ;
            pCharacter.mode         = (sbyte)( MOVE_TYPE.None ) ;

            pCharacter.SetJobID( (sbyte)( pCharacterData.int_JobID ) ) ;
            pCharacter.SetClassID( (sbyte)( pCharacterData.int_ClassID ) ) ;
            
            // 이동속도 설정
            pCharacter.speed        = pCharacterData.float_MoveSpd ;
            pCharacter.maxMoveSpd   = pCharacterData.float_MoveSpd ;
            pCharacter.avatarTemplate = pCharacterData ;

            // 스탯정보-레벨에 따라 최대 HP, 최대 MP 설정
            int levelTID = pCharacter.GetLevelTemplateID( 1 ) ;
            CharacterLevelTemplateData levelData = CharacterLevelTemplateManager.instance.FindCharLevelTemplate( levelTID ) ;
            if( levelData == null )
            {
                Debug.LogError( "null == Level TemplateData" ) ;
                pCharacter = null ;
                return ;
            }

            pCharacter.hp         = levelData.int_MaxHp ;
            pCharacter.maxHP      = levelData.int_MaxHp ;
            pCharacter.mp         = levelData.int_MaxMp ;
            pCharacter.maxMP      = levelData.int_MaxMp ;
            pCharacter.avatarLevelTemplate = levelData ;
            
            // 아바타 데이터 설정
            AddRegCharacter( pCharacter ) ;

            id += 1 ;
        }
    }

    // 등록된 캐릭터 수 반환
    public int GetRegCharCount()
    {
        if( m_RegCharContainer != null )
            return m_RegCharContainer.Count ;
        
        return 0 ;
    }
    
    /// <summary>
    /// Updates every registered entry whose CharSN matches with the avatar and object data and
    /// marks it as the local player's. When the current selection has the same CharSN it is updated
    /// too; it is often the same object as the list entry, which then simply receives the data
    /// twice. A selected character is expected to exist whenever a match is found.
    /// </summary>
    public void SetTCharacterData( long charSN, TCharacterDataEx avatar )
    {
        // 장착중인 의상정보 사용
        foreach( CAvatar iter in m_RegCharContainer )
        {
            if( iter.CharSN == charSN ) 
            {
                if( m_CurSelectCharData.CharSN == charSN )  // 현재 캐릭터라면 선택된 캐릭터 정보도 최신화
                {
                    m_CurSelectCharData.SetObjectData( avatar.m_ObjectData ) ;
                    m_CurSelectCharData.SetAvatarData( avatar.m_CharacterData ) ;
                }
                iter.SetAvatarData( avatar.m_CharacterData ) ;
                iter.SetObjectData( avatar.m_ObjectData ) ;
                iter.SetMe( true ) ;
            }            
        }
    }

    // 위치(Index) 를 이용한 캐릭터 선택
    public void SelectRegCharacter( int  nIndex )
    {
        if( m_RegCharContainer != null )
        {
            if( 0 <= nIndex  && nIndex < m_RegCharContainer.Count )
            {
                CAvatar pSelectCharacter = m_RegCharContainer[ nIndex ] ;
                if( pSelectCharacter == null )
                {
                    Debug.LogError( "pSelectCharacter == null" ) ;
                    return ;
                }

                m_CurSelectCharData = pSelectCharacter ;
            }
        }
    }
    
    // JobID를 이용한 캐릭터 선택
    public void SelectRegCharacterOfJob( int  Job  )
    {
        if( m_RegCharContainer != null )
        {
            foreach( CAvatar iter in m_RegCharContainer )
            {
                if( Job !=  iter.GetJobID() )
                    continue ;
                    
                m_CurSelectCharData = iter ;
            }
        }
    }

    // CharSN 을 이용한 캐릭터 선택
    public void SelectRegCharacterOfCharSN( long  charSN )
    {
        if( m_RegCharContainer != null )
        {
            foreach( CAvatar iter in m_RegCharContainer )
            {
                if( charSN !=  iter.CharSN )
                    continue ;
                    
                m_CurSelectCharData = iter ;
            }
        }
    }
    
    // JobID를 이용한 캐릭터 검색
    public CAvatar  FindRegCharacterToJobID( int Job ) 
    {
        if( m_RegCharContainer != null )
        {
            foreach( CAvatar iter in m_RegCharContainer )
            {
                if( Job !=  iter.GetJobID() )
                    continue ;
                    
                return iter ;                
            }
        }
        return null ;    
    }

    // CharSN을 이용한 캐릭터 검색
    public CAvatar  FindRegCharacterToCharSN( long charSN ) 
    {
        if( m_RegCharContainer != null )
        {
            foreach( CAvatar iter in m_RegCharContainer )
            {
                if( charSN !=  iter.CharSN )
                    continue ;
                    
                return iter ;                
            }
        }
        return null ;    
    }

    // charSN을 이용하여 CAvatar 를 찾아서 컨테이너 할당번호 반환
    public int FindRegCharacterContainerIndex( long charSN )
    {
        if( m_RegCharContainer != null )
        {
            for( int i = 0 ; i<m_RegCharContainer.Count ; i++ )
            {
                if( charSN == m_RegCharContainer[i].CharSN )
                    return i ;
            }
        }
        return -1 ;
    }
    
    // 등록된 캐릭터 초기화
    public void ClearRegCharacter()
    {
        if( m_RegCharContainer != null )
        {
            m_RegCharContainer.Clear() ;
        }
    }
    
    // 캐릭터 정보 등록
    public void AddRegCharacter( CAvatar pCharacter )
    {
        int iTemplateID = pCharacter.templateID ;
        CharacterEquipTemplateData pBasicEquipData = CharacterEquipTemplateManager.instance.FindCharEquipTemplate( iTemplateID ) ;
        if( pBasicEquipData == null )
        {
            Debug.LogError( "pBasicEquipData == null" ) ;
            return ;
        }

        int[] iApperanceID = new int[(int)ITEM_EQUIP_SLOT_TYPE.EQUIP_SLOT_TYPE_MAX] ;
        for( int i=0 ; i<(int)ITEM_EQUIP_SLOT_TYPE.EQUIP_SLOT_TYPE_MAX ; i++ )
            iApperanceID[ i ] = 0 ;
        
        iApperanceID[ (int)ITEM_EQUIP_SLOT_TYPE.Head ]              = pBasicEquipData.int_HairItemID ;
        iApperanceID[ (int)ITEM_EQUIP_SLOT_TYPE.Shoulder ]          = pBasicEquipData.int_shoulderID ;
        iApperanceID[ (int)ITEM_EQUIP_SLOT_TYPE.Chest ]             = pBasicEquipData.int_ChestID ;
        iApperanceID[ (int)ITEM_EQUIP_SLOT_TYPE.Arms ]              = pBasicEquipData.int_armsID ;
        iApperanceID[ (int)ITEM_EQUIP_SLOT_TYPE.Legs ]              = pBasicEquipData.int_legsID ;
        iApperanceID[ (int)ITEM_EQUIP_SLOT_TYPE.Foot ]              = pBasicEquipData.int_footID ;
        iApperanceID[ (int)ITEM_EQUIP_SLOT_TYPE.Weapon ]            = pBasicEquipData.int_WeaponID ;
        iApperanceID[ (int)ITEM_EQUIP_SLOT_TYPE.Face ]              = pBasicEquipData.int_FaceID ;
         
        // 외형정보 채우기
        // 보관되어있는 정보 적용
        if( pCharacter.vecAppearance != null )
        {
            for( int i=0 ; i<pCharacter.vecAppearance.Count ; i++  )
            {
                TAppearenceData pAppearanceData = pCharacter.vecAppearance[ i ] ;
                int iItemTID = pAppearanceData.m_nTemplateID ;

                ItemTemplateData  pItemData = ItemTemplateManager.instance.FindItemTemplate( iItemTID ) ;
                if( pItemData == null )
                { 
                    Debug.LogError( iItemTID ) ;
                    continue ;
                }

                // Item slot IDs are one-based: int_EquipSlotID 1 fills index 0. Items whose index
                // falls outside the table, or whose template is missing, are ignored.
                int iApperanceIndex = pItemData.int_EquipSlotID - 1 ;
                if( 0 <= iApperanceIndex && iApperanceIndex < (int)ITEM_EQUIP_SLOT_TYPE.EQUIP_SLOT_TYPE_MAX  )
                    iApperanceID[ iApperanceIndex ] = iItemTID ;     
            }
        }

        // With a null vecAppearance the merged table is discarded, and the character is added
        // without an appearance list.
        if( pCharacter.vecAppearance != null )
        {
            pCharacter.vecAppearance.Clear() ;

            // One entry per filled slot, so two stored items for the same slot leave only the
            // later one.
            for( int i=0 ; i<(int)ITEM_EQUIP_SLOT_TYPE.EQUIP_SLOT_TYPE_MAX ; i++  )
            {
                if( iApperanceID[ i ] == 0 )
                    continue ;
                    
                TAppearenceData AppearanceData  = new TAppearenceData() ;
                AppearanceData.m_nTemplateID    = iApperanceID[ i ] ; 
                pCharacter.vecAppearance.Add( AppearanceData ) ;
            }
        }

        m_RegCharContainer.Add( pCharacter ) ;
        pCharacter.SetMe( true ) ;
    }

    // 내 랭킹 점수
    public int GetMyRankingScore()
    {
        int totalRankingScore = 0 ;
        Dictionary<int,Stage_BaseData> dic = Stage_BaseDataManager.instance.GetTemplateContainer() ;
        foreach( KeyValuePair<int, Stage_BaseData> kvp in dic )
        {
            int charScore = 0 ;
            foreach( CAvatar iter in m_RegCharContainer )
            {
                foreach( TPoint iterSave in iter.vecWeekPopint ) 
                {
                    if( kvp.Key == iterSave.m_nStageTID && charScore <= iterSave.m_nPoint )
                        charScore = iterSave.m_nPoint ;
                }
            }
            if( charScore > totalRankingScore )
                totalRankingScore = charScore ;
        }
        return totalRankingScore ;
    
    }
    
    // 나의 최대레벨 캐릭터 반환
    public sbyte GetMyTopLevel()
    {
        CAvatar topRankingChar = null;
        int totalRankingScore = 0 ;
        Dictionary<int,Stage_BaseData> dic = Stage_BaseDataManager.instance.GetTemplateContainer() ;
        foreach( KeyValuePair<int, Stage_BaseData> kvp in dic )
        {
            CAvatar charRanker = null ;
            int charRankingScore = 0 ;
            foreach( CAvatar iter in m_RegCharContainer )
            {
                foreach( TPoint iterSave in iter.vecWeekPopint ) 
                {
                    if( kvp.Key == iterSave.m_nStageTID && charRankingScore <= iterSave.m_nPoint )
                    {
                        charRanker = iter ;
                        charRankingScore = iterSave.m_nPoint ;
                    }
                }
                if( charRanker == null )
                    charRanker = iter ;
            }
            if( charRankingScore > totalRankingScore )
            {
                totalRankingScore = charRankingScore ;
                topRankingChar = charRanker ;
            }
            if( topRankingChar == null )
                topRankingChar = charRanker ;
        }
        return topRankingChar.level ;
    }
    
    /// <summary>
    /// Highest level among registered characters, or 0 when the list is empty.
    /// </summary>
    public int GetTopLevel()
    {
        int levelLastestStageMaxChar = 0 ;
        foreach( CAvatar iter in m_RegCharContainer )
        {
            if( iter.level > levelLastestStageMaxChar )
                levelLastestStageMaxChar = iter.level ;
        }
    
        return levelLastestStageMaxChar ;
    }
    
    /// <summary>
    /// Job of the first character to reach the highest level; the strict &gt; keeps the earlier one
    /// on ties, and 0 is returned when no level exceeds 0.
    /// </summary>
    public sbyte GetTopLevelJobID()
    {
        sbyte jobLastestStageMaxChar = 0 ;
        int levelLastestStageMaxChar = 0 ;
        foreach( CAvatar iter in m_RegCharContainer )
        {
            if( iter.level > levelLastestStageMaxChar )
            {
                levelLastestStageMaxChar = iter.level ;
                jobLastestStageMaxChar = iter.GetJobID() ;
            }
        }
    
        return jobLastestStageMaxChar ;    
    }
    
    
    // 가장 클리어 한 순번이 높은 스테이지
    public short GetMyTopStage()
    {
        short eNum = 0 ;
        foreach( CAvatar iter in m_RegCharContainer )
        {
            if( eNum <= iter.GetTopStage() )
                eNum = iter.GetTopStage() ;
        }
        
        return eNum ;
    }
    
    // 가장 클리어 한 순번이 높은 테마
    public short GetMyTopTheme()
    {
        short ThemeNum = 0 ;
        foreach( CAvatar iter in m_RegCharContainer )
        {
            if( ThemeNum <= iter.GetTopTheme() )
                ThemeNum = iter.GetTopTheme() ;
        }
        
        return ThemeNum ;
    }

    /// <summary>
    /// Drops the list itself, so afterwards the null-guarded lookups report no characters.
    /// </summary>
    private void Release()
    {
        if( null != m_RegCharContainer )
        {
            m_RegCharContainer.Clear() ;
            m_RegCharContainer = null ;
        }
    }
    
    void OnDestory()
    {
        Release() ;    
    }

    void OnApplicationQuit()
    {
        // Clears the static reference, so a later instance access runs the scene search again.
        s_instance = null ;
        Release() ;
    }
    /// <summary>
    /// Empties the list in place and clears the selection; unlike Release, the list stays available
    /// to AddRegCharacter.
    /// </summary>
    public void ResetData()
    {
        m_RegCharContainer.Clear();
        m_CurSelectCharData = null;
    }
}
