/*
 * Keeps a character's appearance as one rendered object per equipment slot, spawned as children of
 * this object, and drives animation across all of those part objects together. SetAppearanceInfo
 * stores an item id per slot and calls ExchangeItem, which fetches the game item, destroys the old
 * render and, through RegisterRenderMesh, spawns the item mesh or a default mesh from the
 * character's equip template, with its clips, material and layer. Costume mode, held in
 * m_bActiveCustume, decides which slots are visible: while it is on, only the main weapon and
 * costume parts are meant to show. Update polls each slot every frame, swapping in meshes that
 * finish loading and refreshing the AnimationGuider kept on m_RuntimeObjectData. The play, pause,
 * resume and replay methods loop over every slot that has a render, so all parts stay in step.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Unity component whose Awake must run before any slot access, because Awake is what fills
/// PartSlot with one slot per part.
/// </summary>
public class CharacterBase : MonoBehaviour
{
    /// <summary>
    /// Values from HAIR (0) to FACE (16) are real slots and index both AppearanceInfo and PartSlot;
    /// PARTCOUNT (17) is the slot count used for array sizes and loop bounds, and NONE lies beyond
    /// it, so the range checks in this class reject both.
    /// </summary>
    public enum eCHARSLOTTYPE
    {
        eCHARSLOTTYPE_HAIR = 0,
        eCHARSLOTTYPE_SHOULDER,
        eCHARSLOTTYPE_JACKET,
        eCHARSLOTTYPE_HAND,
        eCHARSLOTTYPE_WAIST,
        eCHARSLOTTYPE_PANTS,
        eCHARSLOTTYPE_SHOES,
        eCHARSLOTTYPE_NECKLASS,
        eCHARSLOTTYPE_RING,
        eCHARSLOTTYPE_ACCESSORY,
        eCHARSLOTTYPE_SCALP,
        eCHARSLOTTYPE_BADGE,
        eCHARSLOTTYPE_MAINWEAPON,
        eCHARSLOTTYPE_COSTUME,
        eCHARSLOTTYPE_WEAPONCOSTUME,
        eCHARSLOTTYPE_SUBWEAPON,
        eCHARSLOTTYPE_FACE,
        eCHARSLOTTYPE_PARTCOUNT,
        eCHARSLOTTYPE_NONE,
    };

    /// <summary>
    /// Name of the last clip started by PlayAnimation; while it is empty, RegisterRenderMesh
    /// neither mirrors nor replays newly added parts.
    /// </summary>
    private string CurrentAnimation = string.Empty;

    public bool DebugMessage = false;

    /// <summary>
    /// 개인별 애니메이션 범위..
    /// </summary>
    private Bounds m_AnimationBounds;
    /// <summary>
    /// Hand attach points, looked up from the parent transform on first use in AttachWeaponProcess
    /// and then reused until ReleaseObject clears them.
    /// </summary>
    private Transform LHandWeaponPoint;
    private Transform RHandWeaponPoint;
    /// <summary>
    /// Item id stored per slot, indexed by eCHARSLOTTYPE value, 17 entries starting at 0;
    /// SetAppearanceInfo writes an entry only after ExchangeItem succeeds.
    /// </summary>
    public int[] AppearanceInfo = new int[(int)eCHARSLOTTYPE.eCHARSLOTTYPE_PARTCOUNT];// info array for other character appearance

    /// <summary>
    /// Animation row last passed to PlayAnimation; RePlayAnimation restarts from it and does
    /// nothing while it is null.
    /// </summary>
    private Animation_BaseData CurrentPlayAnimation;

    /// <summary>
    /// Set only by CreateAniControl, which adds the controller to the parent object.
    /// </summary>
    private AnimationController pLinkedAnimationController = null;
    /// <summary>
    /// Job id used by ExchangeItem when no character template is found or no runtime data is
    /// attached; -1 means none.
    /// </summary>
    public int m_CharJobID = -1;

    [HideInInspector]
    public RuntimeObjectData m_RuntimeObjectData;

    /// <summary>
    /// List index equals the slot's enum value; each slot holds the game item, its spawned render
    /// object and the job id used to load that render's clips.
    /// </summary>
    public List<CharacterItemSlot> PartSlot = new List<CharacterItemSlot>();//part Manager

    /// <summary>
    /// True while costume mode is on; set and cleared by the Attach and Detach methods and read by
    /// visibility changes, mesh registration and the guider refresh in Update.
    /// </summary>
    private bool m_bActiveCustume = false;

    /// <summary>
    /// The setter only changes the flag; unlike AttachCostume and DetachCostume it shows or hides
    /// no part.
    /// </summary>
    public bool bActiveCustume { get { return m_bActiveCustume; } set { m_bActiveCustume = value; } }

    public Animation_BaseData GetCurrentPlayAnimation()
    {
        return CurrentPlayAnimation;
    }

    public AnimationController GetLinkedAnimationController()
    {
        return pLinkedAnimationController;
    }

    /// <summary>
    /// Adds to a part's Animation component every clip listed in the group for the given id,
    /// building each asset path from the row's folder with backslashes turned to slashes, then "/"
    /// and the clip name. Example: folder "A\B" with clip "Run" gives "A/B/Run". Clips already
    /// present under the same name are left alone, and a missing group or missing clip resource is
    /// skipped without error.
    /// </summary>
    void SetAnimationClip(Animation AniamtionData, int nCharacterBaseID)
    {
        // The id is the key of the animation group lookup; callers in this class pass a slot's job
        // id.
        Animation_BaseDataManager.AnimationBaseList AnimationBaseList = Animation_BaseDataManager.instance.FindKeyTypeGroup(nCharacterBaseID);
        if (AnimationBaseList == null) return;

        foreach (KeyValuePair<int, Animation_BaseData> KeyTypeData in AnimationBaseList.KeyTypeList)
        {
            string AssetName = KeyTypeData.Value.text_AnimationPath.Replace('\\', '/');

            AssetName += "/";
            AssetName += KeyTypeData.Value.text_AnimationClip;

            // Find AnimationResource
            AnimationClip AddAnimationClip = GameItemResourceManager.instance.FindAnimaionClip(AssetName);

            if (AddAnimationClip != null)
            {
                // Clips are keyed by the clip asset's own name, so later lookups by name must use
                // that same name.
                AnimationClip find_AniClip = AniamtionData.GetClip(AddAnimationClip.name);
                if (find_AniClip == null)
                {
                    if (AddAnimationClip != null)
                    {
                        AniamtionData.AddClip(AddAnimationClip, AddAnimationClip.name);
                    }

                    else
                    {
                        Debug.LogError("animationClip != null");
                    }
                }
            }
        }

    }
    /// <summary>
    /// Bit가 아닌 Resource Type ID**
    /// </summary>
    /// <param name="AppearanceType"></param>
    /// <returns></returns>
    public int GetAppearanceInfo(eCHARSLOTTYPE Type)
    {
        int nAppearanceType = (int)Type;

        if (nAppearanceType >= (int)eCHARSLOTTYPE.eCHARSLOTTYPE_PARTCOUNT)
        {
            if (DebugMessage) Util.DebugLog("Wrong Appearance Type!");
            return -1;
        }

        return AppearanceInfo[nAppearanceType];
    }
    /// <summary>
    /// Bit가 아닌 Resource Type ID**
    /// </summary>
    /// <param name="AppearanceType"></param>
    /// <returns></returns>
    public bool SetAppearanceInfo(RuntimeObjectData data, eCHARSLOTTYPE Type, int nItemID, int nCharacterBaseID)
    {
        int nAppearanceType = (int)Type;

        return SetAppearanceInfo(data, nAppearanceType, nItemID, nCharacterBaseID);
    }
    /// <summary>
    /// Bit가 아닌 Resource Type ID**
    /// </summary>
    /// <param name="AppearanceType"></param>
    /// <param name="Resource_Template_ID"></param>
    /// <param name="CharacterBaseTemplate_ID"></param>
    /// <returns></returns>

    public bool SetAppearanceInfo(RuntimeObjectData data, int nAppearanceType, int nItemID, int nCharacterBaseID)
    {
        if (nAppearanceType < 0 || nAppearanceType >= (int)eCHARSLOTTYPE.eCHARSLOTTYPE_PARTCOUNT)
        {
            if (DebugMessage) Util.DebugLog("Wrong Appearance Type!");
            return false;
        }

        // Re-sending the current id counts as no change, so nothing is rebuilt or replayed.
        if (AppearanceInfo[nAppearanceType] == nItemID)
        {
            if (DebugMessage) Util.DebugLog("Exchange Same ItemID ");
            return false;
        }

        if (!ExchangeItem(nAppearanceType, nItemID, nCharacterBaseID))
        {
            if (DebugMessage) Util.DebugLog("failed Equip Item " + nItemID);
            return false;
        }

        //Save Appearance Info
        AppearanceInfo[nAppearanceType] = nItemID;

        // A main weapon change also sets the weapon type on the passed data's object from the item
        // template's sub type; this uses the data argument, not m_RuntimeObjectData.
        if (nAppearanceType == (int)eCHARSLOTTYPE.eCHARSLOTTYPE_MAINWEAPON)//Change property for Weapon Type Info
        {
            //ITEM_SUB_TYPE_WEAPON

            ItemTemplateData customTempate = ItemTemplateManager.instance.FindItemTemplate(nItemID);

            ITEM_SUB_TYPE_WEAPON eType = (ITEM_SUB_TYPE_WEAPON)customTempate.int_ItemSubType;

            data.tObject.SetCurrentWeaponType(eType);//Change Current Weapon Type
        }

        // For the costume slot, a stored id above 0 turns costume mode on and any other value
        // turns it off, then the current animation restarts so the parts shown afterwards play in
        // sync. Example: storing 0 runs DetachCostume, which destroys the costume render.
        if (nAppearanceType == (int)eCHARSLOTTYPE.eCHARSLOTTYPE_COSTUME)
        {
            int nCostumePart = GetAppearanceInfo(eCHARSLOTTYPE.eCHARSLOTTYPE_COSTUME);

            if (nCostumePart > 0)
            {
                //코스튬 붙이기..코스튬 무기 포함..
                AttachCostume();
            }

            else
            {
                //코스튬 무기 떼기
                DetachCostume();
            }

            //need replay??
            RePlayAnimation();
        }
        //not CostumeType
        else if (bActiveCustume)
        {
            //if costume, recalculate custume weapon
            int nCostumePart = GetAppearanceInfo(eCHARSLOTTYPE.eCHARSLOTTYPE_COSTUME);

            //Active Costume
            if (nCostumePart > 0)
            {
                // Reached when a non-costume slot changes while costume mode is on: with a costume
                // id above 0 only the weapon and costume stay shown, otherwise HideCostume(false)
                // shows every part except the costume, and the animation then restarts.
                HideCostume(true);//Active Costume Mode
            }

            else
            {
                HideCostume(false);//Active Costume Mode                
            }

            //need replay??
            RePlayAnimation();
        }

        return true;
    }

    /// <summary>
    /// Shows or hides slot renders in bulk. With bOnOff false every slot is hidden. With true and
    /// costume mode on, only MAINWEAPON and COSTUME are shown; with costume mode off every slot but
    /// COSTUME is shown. Slots skipped by continue keep whatever state they already had rather than
    /// being forced off.
    /// </summary>
    public void HideAllParts(bool bOnOff)
    {
        for (int eType = 0; eType < (int)eCHARSLOTTYPE.eCHARSLOTTYPE_PARTCOUNT; ++eType)
        {
            if (bOnOff)
            {
                if (m_bActiveCustume)
                {
                    // In the switch, break falls out to the ActiveItemParts call below for the two
                    // listed slots, while default's continue skips every other slot.
                    switch ((eCHARSLOTTYPE)eType)
                    {
                        case eCHARSLOTTYPE.eCHARSLOTTYPE_MAINWEAPON:
                        case eCHARSLOTTYPE.eCHARSLOTTYPE_COSTUME:
                            break;//if change main weapon , need swap

                        default:
                            continue;
                    }
                }
                else
                {
                    if (eType == (int)eCHARSLOTTYPE.eCHARSLOTTYPE_COSTUME)
                        continue;//costume part
                }
            }

            ActiveItemParts((eCHARSLOTTYPE)eType, bOnOff);
        }
    }

    /// <summary>
    /// Sets a slot's render active or inactive along with its children; an empty slot or one with
    /// no render is ignored. When activating, the guider on the runtime data is replaced by one
    /// found under this part, but only when a guider was already set.
    /// </summary>
    void ActiveItemParts(eCHARSLOTTYPE Type, bool bIsActive)
    {
        CharacterItemSlot SlotItem = GetSlotItem(Type);//I need it

        if (SlotItem != null && SlotItem.ItemRender != null)
        {
            SlotItem.ItemRender.SetActiveRecursively(bIsActive);

            if (bIsActive && m_RuntimeObjectData != null && m_RuntimeObjectData.m_AnimationGuider != null)
            {
                m_RuntimeObjectData.m_AnimationGuider = SlotItem.ItemRender.GetComponentInChildren<AnimationGuider>();
            }
        }
    }

    /// <summary>
    ///  <Costume Switching Method>
    ///   -서버 세팅 -> Animation_BaseData 의 CategoryType 으로 세팅..
    ///   -클라이언트 세팅
    ///   - UI 의 Page(탭 정보 + Cursor 정보)의 조합으로.. CharacterModel 의 상태를 변경..
    ///    - 페이지 등의 항목
    ///     - 코스튬 장착 유무
    ///     - 코스튬 페이지   :   허리장식, 어깻죽지, ... , 기본(무기까지)
    ///     - 기본 페이지     :   코스튬 무시 색깔 항목 표시 ( Costume Hide , Default Show
    /// </summary>
    /// <param name="HideCostume"></param>

    public void ReChangeCostume()
    {
        // Re-applies costume-mode visibility: every slot is turned off except MAINWEAPON and
        // COSTUME, which are turned on. Does nothing outside costume mode or when the costume slot
        // reads -1.
        if (m_bActiveCustume == false) return;

        int nCosttume = GetAppearanceInfo(eCHARSLOTTYPE.eCHARSLOTTYPE_COSTUME);
        if (nCosttume == -1) return;

        // hide default part, weapon
        for (int i = 0; i < (int)eCHARSLOTTYPE.eCHARSLOTTYPE_PARTCOUNT; i++)
        {
            if (i != (int)eCHARSLOTTYPE.eCHARSLOTTYPE_MAINWEAPON && i != (int)eCHARSLOTTYPE.eCHARSLOTTYPE_COSTUME)
                ActiveItemParts((eCHARSLOTTYPE)i, false);
            else
                ActiveItemParts((eCHARSLOTTYPE)i, true);
        }
    }

    /// <summary>
    /// Chooses which parts show while costume mode is on, and returns at once outside it. True
    /// shows only the weapon and costume, as ReChangeCostume does; false shows every part except
    /// the costume. Both branches stop early if the costume slot reads -1.
    /// </summary>
    public void HideCostume(bool HideCostume)
    {
        if (m_bActiveCustume == false) return;

        if (HideCostume) //Costume Action
        {
            int nCosttume = GetAppearanceInfo(eCHARSLOTTYPE.eCHARSLOTTYPE_COSTUME);
            if (nCosttume == -1) return;

            for (int i = 0; i < (int)eCHARSLOTTYPE.eCHARSLOTTYPE_PARTCOUNT; i++)
            {
                if (i != (int)eCHARSLOTTYPE.eCHARSLOTTYPE_MAINWEAPON && i != (int)eCHARSLOTTYPE.eCHARSLOTTYPE_COSTUME)
                    ActiveItemParts((eCHARSLOTTYPE)i, false);

                else
                    ActiveItemParts((eCHARSLOTTYPE)i, true);
            }
        }

        else //Default Action
        {
            int nCosttume = GetAppearanceInfo(eCHARSLOTTYPE.eCHARSLOTTYPE_COSTUME);
            if (nCosttume == -1) return;

            for (int i = 0; i < (int)eCHARSLOTTYPE.eCHARSLOTTYPE_PARTCOUNT; i++)
            {
                if (i != (int)eCHARSLOTTYPE.eCHARSLOTTYPE_COSTUME)
                    ActiveItemParts((eCHARSLOTTYPE)i, true);

                else
                    ActiveItemParts((eCHARSLOTTYPE)i, false);
            }
        }
    }

    /// <summary>
    /// Enters costume mode by hiding every part except the main weapon and costume, which keep
    /// their current state. Clearing the guider lets Update take the one under the costume render
    /// on the next frame. Returns early if already in costume mode or the costume slot reads -1.
    /// </summary>
    public void AttachCostume()
    {
        if (m_bActiveCustume == true) return;

        int nCosttume = GetAppearanceInfo(eCHARSLOTTYPE.eCHARSLOTTYPE_COSTUME);
        if (nCosttume == -1) return;

        // hide default part, weapon
        for (int i = 0; i < (int)eCHARSLOTTYPE.eCHARSLOTTYPE_PARTCOUNT; i++)
        {
            if (i != (int)eCHARSLOTTYPE.eCHARSLOTTYPE_MAINWEAPON && i != (int)eCHARSLOTTYPE.eCHARSLOTTYPE_COSTUME)
                ActiveItemParts((eCHARSLOTTYPE)i, false);
        }

        if (m_RuntimeObjectData != null)
            m_RuntimeObjectData.m_AnimationGuider = null;

        m_bActiveCustume = true;
    }

    /// <summary>
    /// Leaves costume mode: every part except weapon and costume is shown, the costume render is
    /// hidden and then destroyed, and the slot's game item is dropped so Update skips this slot
    /// instead of registering the costume again.
    /// </summary>
    public void DetachCostume()
    {
        if (m_bActiveCustume == false) return;

        // show default part, weapon
        for (int i = 0; i < (int)eCHARSLOTTYPE.eCHARSLOTTYPE_PARTCOUNT; i++)
        {
            if (i != (int)eCHARSLOTTYPE.eCHARSLOTTYPE_MAINWEAPON && i != (int)eCHARSLOTTYPE.eCHARSLOTTYPE_COSTUME)
                ActiveItemParts((eCHARSLOTTYPE)i, true);
        }

        ActiveItemParts(eCHARSLOTTYPE.eCHARSLOTTYPE_COSTUME, false);

        //destory costume part
        CharacterItemSlot SlotItem = GetSlotItem(eCHARSLOTTYPE.eCHARSLOTTYPE_COSTUME);
        if (SlotItem != null && SlotItem.ItemRender != null)
        {
            // Clearing ItemRender right after Destroy means GetPartRenderer and ActiveItemParts
            // skip this slot from now on.
            Destroy(SlotItem.ItemRender);
            SlotItem.ItemRender = null;
            SlotItem.GameItem = null;
        }

        if (m_RuntimeObjectData != null)
            m_RuntimeObjectData.m_AnimationGuider = null;

        m_bActiveCustume = false;
    }

    /// <summary>
    /// Same as AttachCostume, except that the weapon and costume renders are also turned on
    /// explicitly instead of keeping their current state.
    /// </summary>
    public void AttachCloneCostume()
    {
        if (m_bActiveCustume == true) return;

        int nCosttume = GetAppearanceInfo(eCHARSLOTTYPE.eCHARSLOTTYPE_COSTUME);
        if (nCosttume == -1) return;

        // hide default part, weapon
        for (int i = 0; i < (int)eCHARSLOTTYPE.eCHARSLOTTYPE_PARTCOUNT; i++)
        {
            if (i != (int)eCHARSLOTTYPE.eCHARSLOTTYPE_MAINWEAPON && i != (int)eCHARSLOTTYPE.eCHARSLOTTYPE_COSTUME)
                ActiveItemParts((eCHARSLOTTYPE)i, false);
            else ActiveItemParts((eCHARSLOTTYPE)i, true);
        }

        if (m_RuntimeObjectData != null)
            m_RuntimeObjectData.m_AnimationGuider = null;
        m_bActiveCustume = true;
    }

    /// <summary>
    /// Same as DetachCostume, except that the costume render is only hidden; the render and its
    /// game item stay in the slot, so it can be shown again later.
    /// </summary>
    public void DetachCloneCostume()
    {
        if (m_bActiveCustume == false) return;

        // show default part, weapon
        for (int i = 0; i < (int)eCHARSLOTTYPE.eCHARSLOTTYPE_PARTCOUNT; i++)
        {
            if (i != (int)eCHARSLOTTYPE.eCHARSLOTTYPE_MAINWEAPON && i != (int)eCHARSLOTTYPE.eCHARSLOTTYPE_COSTUME)
                ActiveItemParts((eCHARSLOTTYPE)i, true);
        }

        ActiveItemParts(eCHARSLOTTYPE.eCHARSLOTTYPE_COSTUME, false);
        if (m_RuntimeObjectData != null)
            m_RuntimeObjectData.m_AnimationGuider = null;

        m_bActiveCustume = false;
    }


    /// <summary>
    /// Returns the slot object for a type, or null for PARTCOUNT, NONE, or when PartSlot holds
    /// fewer entries, as it does before Awake.
    /// </summary>
    public CharacterItemSlot GetSlotItem(eCHARSLOTTYPE Type)
    {
        int nAppearanceType = (int)Type;

        if (nAppearanceType >= (int)eCHARSLOTTYPE.eCHARSLOTTYPE_PARTCOUNT)
        {
            if (DebugMessage) Util.DebugLog("Wrong Appearance Type!");
            return null;
        }

        if (PartSlot.Count > nAppearanceType)
        {
            return PartSlot[nAppearanceType];
        }

        return null;
    }

    /// <summary>
    /// release objects
    /// </summary>
    void ReleaseObject()
    {
        // Destroys every spawned part render and drops all references. It runs from both OnDestroy
        // and OnApplicationQuit, and a second run passes because PartSlot is checked for null.
        // Methods that index AppearanceInfo or PartSlot must not be called afterwards.
        AppearanceInfo = null;

        if (PartSlot != null)
        {
            foreach (CharacterItemSlot castItem in PartSlot)
            {
                if (castItem.ItemRender != null)
                {
                    Destroy(castItem.ItemRender);
                }
            }

            PartSlot.Clear();
            PartSlot = null;
        }

        LHandWeaponPoint = null;
        RHandWeaponPoint = null;

        m_RuntimeObjectData = null;
    }

    void OnDestroy()
    {
        ReleaseObject();
    }

    void OnApplicationQuit()
    {
        ReleaseObject();
    }
    /// <summary>
    /// 데이터 테이블의 수치..
    /// </summary>
    protected void ReCalculateItemFigure(eCHARSLOTTYPE Type, GameItemData GameItem)
    {
        // Enum overload forwarding to the int version, whose body is empty, so this call has no
        // effect.
        int nAppearanceType = (int)Type;

        ReCalculateItemFigure(nAppearanceType, GameItem);
    }

    //current temporary don't use
    protected void ReCalculateItemFigure(int nAppearanceType, GameItemData GameItem)
    {
        //do nothing, just interface method
    }

    //Application Cosutume Appearance Part
    //if nCharactetBaseID == -1 then use job ID
    protected bool ExchangeItem(eCHARSLOTTYPE Type, int nItemID, int nCharacterBaseID)
    {
        // Enum overload of ExchangeItem that returns the int version's result unchanged.
        int nAppearanceType = (int)Type;

        bool retValue = ExchangeItem(nAppearanceType, nItemID, nCharacterBaseID);

        return retValue;
    }

    /// <summary>
    /// Replaces the render for one slot: resolves a job id, creates or finds the game item,
    /// destroys the old render, and spawns the item's mesh, falling back to a default mesh from the
    /// character's equip template when the item has none. Returns false for an out-of-range slot, a
    /// missing game item outside the costume slot, or a slot index beyond PartSlot. AppearanceInfo
    /// is not touched here; callers store the id.
    /// </summary>
    protected bool ExchangeItem(int nAppearanceType, int nItemID, int nCharacterBaseID)
    {

        if (nAppearanceType >= (int)eCHARSLOTTYPE.eCHARSLOTTYPE_PARTCOUNT)
        {
            if (DebugMessage) Util.DebugLog("Wrong Appearance Type!");
            return false;
        }

        CharacterBaseTemplateData CharacterTemplate = CharacterBaseTemplateManager.instance.GetTemplateData(nCharacterBaseID);
        int nCharJobID = -1;
        // Job id order: the character template's job when runtime data is attached and the
        // template exists, else m_CharJobID, else -1. Example: with no runtime data and
        // m_CharJobID 3, the result is 3 even when the template exists.
        if (m_RuntimeObjectData != null && CharacterTemplate != null)
            nCharJobID = CharacterTemplate.int_JobID;
        else if (m_CharJobID != -1)
            nCharJobID = m_CharJobID;

        // InsertGameItem runs first so FindGameItem can return the object for this item and job
        // pair; its mesh may not be loaded yet, which Update handles later.
        GameItemManager.instance.InsertGameItem(nItemID, nCharJobID);
        GameObject newGameItem = GameItemManager.instance.FindGameItem(nItemID, nCharJobID);

        if (newGameItem == null)
        {
            if (DebugMessage) Util.DebugLog("Create Failed Game Item");
            // A costume id with no game item still returns true, so SetAppearanceInfo stores the
            // id and goes on to its costume handling; this is the path taken when the costume is
            // removed.
            if (nAppearanceType == (int)eCHARSLOTTYPE.eCHARSLOTTYPE_COSTUME)
                return true; //코스튬 해제 시 여기로 빠짐.
            return false;
        }

        GameItemData GameItem = (GameItemData)newGameItem.GetComponent(typeof(GameItemData));

        ReCalculateItemFigure(nAppearanceType, GameItem);//character parameter calcuate effection of equip

        if (PartSlot.Count > nAppearanceType)
        {
            PartSlot[nAppearanceType].GameItem = GameItem;
            // The slot's job id changes only when a template was found; otherwise it keeps its
            // previous value and RegisterRenderMesh loads clips for that older id.
            if (CharacterTemplate != null)
            {
                PartSlot[nAppearanceType].nCharJobID = CharacterTemplate.int_JobID;
            }

            // The old render is destroyed before the new one is spawned, so the slot's old and new
            // renders do not coexist.
            if (PartSlot[nAppearanceType].ItemRender != null)
            {
                Destroy(PartSlot[nAppearanceType].ItemRender);
                PartSlot[nAppearanceType].ItemRender = null;
            }

            //무기를 살펴보고 없으면.. 기본 무기를 추가..!!
            if (GameItem.ItemMesh == null && nCharacterBaseID != -1)
            {
                // The default mesh lookup needs a real character base id; AllPartEquip passes -1
                // and so never reaches it.
                CharacterEquipTemplateData CharacterEquipTemplate = CharacterEquipTemplateManager.instance.FindCharEquipTemplate(nCharacterBaseID);
                if (CharacterEquipTemplate != null && GameItem.ItemTemplate != null)
                {
                    ItemTemplateData tItem = GameItem.ItemTemplate;

                    if (tItem != null)
                    {
                        int nWeaponID = -1;
                        // The item template's equip slot id picks which default item the equip
                        // template supplies: 1, 2, 3, 4, 6, 7 and 13 each select one field, and
                        // any other id leaves nWeaponID at -1 so no default is loaded.
                        if (tItem.int_EquipSlotID == 1)
                        {
                            //머리카락ID추가.
                            nWeaponID = CharacterEquipTemplate.int_HairItemID;
                        }
                        else if (tItem.int_EquipSlotID == 2)
                        {
                            //어깨ID추가.
                            nWeaponID = CharacterEquipTemplate.int_shoulderID;
                        }
                        else if (tItem.int_EquipSlotID == 3)
                        {
                            //몸ID추가.
                            nWeaponID = CharacterEquipTemplate.int_ChestID;
                        }
                        else if (tItem.int_EquipSlotID == 4)
                        {
                            //팔ID추가.
                            nWeaponID = CharacterEquipTemplate.int_armsID;
                        }

                        else if (tItem.int_EquipSlotID == 6)
                        {
                            //다리ID추가.
                            nWeaponID = CharacterEquipTemplate.int_legsID;
                        }
                        else if (tItem.int_EquipSlotID == 7)
                        {
                            //발ID추가.
                            nWeaponID = CharacterEquipTemplate.int_footID;
                        }
                        else if (tItem.int_EquipSlotID == 13)
                        {
                            //무기ID추가.
                            nWeaponID = CharacterEquipTemplate.int_WeaponID;
                        }

                        // The default item goes through the same insert-then-find path as the main
                        // item, and only its mesh is kept, stored on the main item as
                        // DefaultItemMesh.
                        if (nWeaponID != -1)
                        {
                            GameItemManager.instance.InsertGameItem(nWeaponID, nCharJobID);
                            GameObject newCharacterItem = GameItemManager.instance.FindGameItem(nWeaponID, nCharJobID);
                            if (newCharacterItem != null)
                            {
                                GameItemData GameSubItem = newCharacterItem.GetComponent<GameItemData>();
                                if (GameSubItem != null)
                                {
                                    GameItem.DefaultItemMesh = GameSubItem.ItemMesh;
                                }
                            }
                        }
                    }
                }

            }
            //서버 무기 정보부터 체크..
            if (GameItem.ItemMesh != null)
            {
                // The real mesh wins over the default one; when only the default is set, Update
                // swaps it for the real mesh once loading completes. If neither is set, the slot
                // has no render until Update registers one.
                RegisterRenderMesh(GameItem, nAppearanceType, nCharacterBaseID);
            }

            //서버 무기에 없다..기본 무기를 대입..
            else if (GameItem.DefaultItemMesh != null)
            {
                RegisterRenderMesh(GameItem, nAppearanceType, nCharacterBaseID, true);
            }
        }
        else
        {
            return false;
        }

        // After the swap the guider is searched under this whole object, so it can come from any
        // part.
        if (m_RuntimeObjectData != null)
            m_RuntimeObjectData.m_AnimationGuider = gameObject.GetComponentInChildren<AnimationGuider>();

        return true;
    }

    /// <summary>
    /// Spawns the chosen mesh as a child of this object and prepares it: clips for the slot's job,
    /// an optional material, a guider on its "Root" child, the character's layer, and left-facing
    /// mirroring. Null items and out-of-range slots are ignored; PartSlot must already hold that
    /// index.
    /// </summary>
    private void RegisterRenderMesh(GameItemData GameItem, int nAppearanceType, int nCharacterBaseID, bool DefaultItem = false)
    {
        if (GameItem == null || nAppearanceType >= (int)eCHARSLOTTYPE.eCHARSLOTTYPE_PARTCOUNT)
        {
            if (DebugMessage) Util.DebugLog("Wrong Appearance Type!");
            return;
        }

        if (DefaultItem == false)
        {
            PartSlot[nAppearanceType].ItemRender = Instantiate(GameItem.ItemMesh, gameObject.transform.position, gameObject.transform.rotation) as GameObject;
        }

        //otherwise common..
        else
        {
            PartSlot[nAppearanceType].ItemRender = Instantiate(GameItem.DefaultItemMesh, gameObject.transform.position, gameObject.transform.rotation) as GameObject;
        }

        // In costume mode a freshly spawned part is hidden unless its item type is costume armor,
        // costume weapon or weapon, so gear equipped under a costume stays out of sight.
        if (bActiveCustume && PartSlot[nAppearanceType].GameItem != null && PartSlot[nAppearanceType].GameItem.ItemTemplate != null
            && PartSlot[nAppearanceType].GameItem.ItemTemplate.int_ItemType != ITEM_TYPE.ITEM_TYPE_COSTUME_ARMOR
            && PartSlot[nAppearanceType].GameItem.ItemTemplate.int_ItemType != ITEM_TYPE.ITEM_TYPE_COSTUME_WEAPON
            && PartSlot[nAppearanceType].GameItem.ItemTemplate.int_ItemType != ITEM_TYPE.ITEM_TYPE_WEAPON
            && PartSlot[nAppearanceType].ItemRender != null)
        {
            PartSlot[nAppearanceType].ItemRender.SetActiveRecursively(false);
        }

        // Setting transform.parent keeps the world scale by rewriting localScale, so the prefab's
        // local scale is saved and restored to make it apply relative to the character. Example: a
        // prefab scale of 1 under a parent scaled 2 would otherwise become 0.5.
        Vector3 scale = PartSlot[nAppearanceType].ItemRender.transform.localScale;
        PartSlot[nAppearanceType].ItemRender.transform.parent = gameObject.transform;
        PartSlot[nAppearanceType].ItemRender.transform.localScale = scale;

        // Clips are looked up by the slot's job id, not by the character base id passed in.
        SetAnimationClip(PartSlot[nAppearanceType].ItemRender.animation, PartSlot[nAppearanceType].nCharJobID);

        if (GameItem.ItemMaterial != null)
        {
            PartSlot[nAppearanceType].ItemRender.renderer.material = GameItem.ItemMaterial;
        }


        // FindChild searches direct children only, so a part without a direct "Root" child gets no
        // guider added here.
        Transform trans = PartSlot[nAppearanceType].ItemRender.transform.FindChild("Root");
        if (trans != null)
        {
            GameObject ItemRoot = trans.gameObject;
            if (ItemRoot != null)
            {
                ItemRoot.AddComponent(typeof(AnimationGuider));
            }
        }



        // The part and all its children take the character's layer so they are drawn with it.
        Util.ModifyChildLayer(PartSlot[nAppearanceType].ItemRender, gameObject.layer);

        //not null 
        if (CurrentAnimation.Length > 0)
        {
            // Once any animation has played, new parts are mirrored on x when the character faces
            // left, and the current animation restarts so they join in step. Example: localScale.x
            // of 1 becomes -1.
            if (m_RuntimeObjectData != null)
            {
                if (m_RuntimeObjectData.lookDirection == LookDirections.eLeft)
                {
                    Vector3 localScale = PartSlot[nAppearanceType].ItemRender.transform.localScale;
                    localScale.x *= -1;
                    PartSlot[nAppearanceType].ItemRender.transform.localScale = localScale;

                    Util.DebugLog("Change Local part");
                }

                else
                {
                    Util.DebugLog("Right View");

                }
            }
            RePlayAnimation();
        }

        // After each part is registered, the "Ready_For_Game" UI, when found, rechecks the costume
        // state.
        Ready_For_Game CoReadyForGame = NGUIMgr.instance.FindUIComponent("Ready_For_Game") as Ready_For_Game;
        if (CoReadyForGame != null)
        {
            CoReadyForGame.CharInfo.CheckCostum();
        }
    }

    /// <summary>
    /// Returns a slot's spawned render object, or null when the slot is out of range, missing or
    /// empty; the animation loops use this to skip empty slots.
    /// </summary>
    public GameObject GetPartRenderer(eCHARSLOTTYPE PartType)
    {
        int nAppearanceType = (int)PartType;

        if (nAppearanceType >= (int)eCHARSLOTTYPE.eCHARSLOTTYPE_PARTCOUNT)
        {
            if (DebugMessage) Util.DebugLog("Wrong Appearance Type!");
            return null;
        }

        if (PartSlot.Count > nAppearanceType)
        {
            return PartSlot[nAppearanceType].ItemRender;
        }

        return null;
    }

    //if nCharactetBaseID == -1 then use job ID
    public void AllPartEquip()
    {
        // Rebuilds every slot's render from the stored AppearanceInfo, passing -1 as the base id,
        // so no default mesh is fetched and each job id is resolved as in ExchangeItem. A failure
        // only logs, and the loop goes on to the next slot.
        int nEquippedID = 0;
        int nControlSlot = (int)eCHARSLOTTYPE.eCHARSLOTTYPE_PARTCOUNT;

        for (int i = 0; i < nControlSlot; ++i)
        {
            nEquippedID = AppearanceInfo[i];
            eCHARSLOTTYPE Type = (eCHARSLOTTYPE)i;
            if (!ExchangeItem(Type, nEquippedID, -1))
            {
                if (DebugMessage) Util.DebugLog("failed Equip Item " + nEquippedID);
            }
        }
    }
    /// <summary>
    /// Attatch 위치에 따라.. 서로 다른 Weapon를 붙여줄 수 있도록..구현함..
    /// </summary>
    /// <param name="AttachType"></param>
    public void AttachWeaponProcess(AttachPointManager.eAttachPointType AttachType)
    {
        // Left and right hand points are cached after the first lookup; other attach types are
        // looked up again on every call.
        Transform Target = null;

        if (AttachType == AttachPointManager.eAttachPointType.Weapon_L)
        {
            if (LHandWeaponPoint == null)
            {
                LHandWeaponPoint = AttachPointManager.instance.GetAttachPointTransform(gameObject.transform.parent, AttachType);
            }

            Target = LHandWeaponPoint;
        }

        else if (AttachType == AttachPointManager.eAttachPointType.Weapon_R)
        {
            if (RHandWeaponPoint == null)
            {
                RHandWeaponPoint = AttachPointManager.instance.GetAttachPointTransform(gameObject.transform.parent, AttachType);
            }

            Target = RHandWeaponPoint;
        }


        else
        {
            Target = AttachPointManager.instance.GetAttachPointTransform(gameObject.transform.parent, AttachType);
        }

        if (Target != null)
        {
            int nWeaponPosition = (int)eCHARSLOTTYPE.eCHARSLOTTYPE_MAINWEAPON;

            if (PartSlot.Count > nWeaponPosition && PartSlot[nWeaponPosition].ItemRender != null)
            {
                PartSlot[nWeaponPosition].ItemRender.transform.localScale.Scale(Target.localScale);

                // A negative x scale, as RegisterRenderMesh sets for left facing, is flipped back
                // to positive before the weapon takes the target's rotation and position.
                if (PartSlot[nWeaponPosition].ItemRender.transform.localScale.x < 0)
                {
                    Vector3 localScale = PartSlot[nWeaponPosition].ItemRender.transform.localScale;
                    localScale.x *= -1;
                    PartSlot[nWeaponPosition].ItemRender.transform.localScale = localScale;

                }

                PartSlot[nWeaponPosition].ItemRender.transform.eulerAngles = Target.eulerAngles;
                PartSlot[nWeaponPosition].ItemRender.transform.position = Target.position;
            }
        }

    }
    /// <summary>
    /// Stops playback on every part that has a render.
    /// </summary>
    public void StopAnimation()
    {
        int nPartCnt = (int)eCHARSLOTTYPE.eCHARSLOTTYPE_PARTCOUNT;

        GameObject PartRenderer = null;
        for (int i = 0; i < nPartCnt; i++)
        {
            PartRenderer = GetPartRenderer((eCHARSLOTTYPE)i);
            if (PartRenderer != null)
            {
                PartRenderer.animation.Stop();
            }
        }
    }

    /// <summary>
    /// Reloads the clip group into each render using the slot's stored job id; GetSlotItem returns
    /// that slot here because GetPartRenderer already found a render in it.
    /// </summary>
    public void ResetAnimationClip()
    {
        int nPartCnt = (int)eCHARSLOTTYPE.eCHARSLOTTYPE_PARTCOUNT;
        GameObject PartRenderer = null;
        for (int i = 0; i < nPartCnt; i++)
        {
            PartRenderer = GetPartRenderer((eCHARSLOTTYPE)i);
            if (PartRenderer != null)
            {
                SetAnimationClip(PartRenderer.animation, GetSlotItem((eCHARSLOTTYPE)i).nCharJobID);
            }
        }
    }

    /// <summary>
    /// Removes from each part every clip whose name does not contain "Take", keeping those that do.
    /// Names are collected first and removed after the enumeration, because removing clips while
    /// enumerating the Animation's states would change the collection being iterated. The list is
    /// cleared after each part so one part's names are not removed from the next.
    /// </summary>
    public void ClearAnimationClip()
    {
        List<string> DelAnimationClipList = new List<string>();

        GameObject PartRenderer = null;
        for (int i = 0; i < (int)eCHARSLOTTYPE.eCHARSLOTTYPE_PARTCOUNT; i++)
        {
            PartRenderer = GetPartRenderer((eCHARSLOTTYPE)i);
            if (PartRenderer != null)
            {
                foreach (AnimationState ac in PartRenderer.animation)
                {
                    int nindex = ac.clip.name.LastIndexOf("Take");

                    if (nindex < 0)
                    {
                        DelAnimationClipList.Add(ac.clip.name);
                    }
                }

                if (DelAnimationClipList.Count > 0)
                {
                    foreach (string ClipName in DelAnimationClipList)
                    {
                        PartRenderer.animation.RemoveClip(ClipName);
                    }

                    DelAnimationClipList.Clear();
                }
            }
        }
        DelAnimationClipList.Clear();
        DelAnimationClipList = null;
    }
    /// <summary>
    /// Plays one animation row on every part at the given speed and returns its clip from the last
    /// part that played it, or null for a null row or when any part cannot load it. A missing clip
    /// is loaded from the row's folder and clip name and added under the asset's own name, so
    /// AnimationUseClipName must equal that name. On failure, parts earlier in the loop may already
    /// be playing.
    /// </summary>
    public AnimationClip PlayAnimation(Animation_BaseData pAnimation_BaseData, float AnimationSpeed)
    {
        if (pAnimation_BaseData == null)
            return null;

        AnimationClip RetAnimationClip = null;
        CurrentPlayAnimation = pAnimation_BaseData;

        //if nameged animation...unique...
        string AniName = pAnimation_BaseData.AnimationUseClipName;
        // The row's play type is cast straight to Unity's WrapMode, so table values must match
        // WrapMode's numeric values.
        int nPlayType = (int)pAnimation_BaseData.int_AniPlayType;
        int nPartCnt = (int)eCHARSLOTTYPE.eCHARSLOTTYPE_PARTCOUNT;
        GameObject PartRenderer = null;

        for (int i = 0; i < nPartCnt; i++)
        {
            PartRenderer = GetPartRenderer((eCHARSLOTTYPE)i);
            if (PartRenderer != null)
            {
                AnimationClip find_AniClip = PartRenderer.animation.GetClip(AniName);

                if (find_AniClip == null)
                {
                    string AssetName = pAnimation_BaseData.text_AnimationPath.Replace('\\', '/');
                    AssetName += "/";
                    AssetName += pAnimation_BaseData.text_AnimationClip;

                    AnimationClip AddAniClip = GameItemResourceManager.instance.FindAnimaionClip(AssetName);
                    if (AddAniClip != null)
                    {
                        PartRenderer.animation.AddClip(AddAniClip, AddAniClip.name);
                        find_AniClip = PartRenderer.animation.GetClip(AniName);

                        if (find_AniClip == null)
                        {
                            Debug.LogError("RenderInfo.animation.GetClip(AniName) : " + AniName);
                            return null;
                        }
                    }

                    else
                    {
                        Debug.LogError("GameItemResourceManager.instance.FindAnimaionClip(AssetName) : " + AssetName);
                        return null;
                    }
                }

                RetAnimationClip = PartRenderer.animation[AniName].clip;
                PartRenderer.animation[AniName].speed = AnimationSpeed;
                // Culling uses the fixed bounds built in Awake, so parts keep animating while that
                // box is in view, whatever their own renderers cover.
                PartRenderer.animation.cullingType = AnimationCullingType.BasedOnUserBounds;
                PartRenderer.animation.localBounds = m_AnimationBounds;

                // The wrap mode is set only when the clip is not already playing, so a repeated
                // request for the same clip leaves the wrap mode as it was.
                if (PartRenderer.animation.IsPlaying(AniName) == false)
                {
                    PartRenderer.animation.wrapMode = (WrapMode)nPlayType;
                    PartRenderer.animation.cullingType = AnimationCullingType.BasedOnUserBounds;
                    PartRenderer.animation.localBounds = m_AnimationBounds;
                    PartRenderer.animation.Play(AniName);
                }

                else
                {
                    PartRenderer.animation.Play(AniName);
                }

                // Recording the name makes later RegisterRenderMesh calls mirror and replay newly
                // spawned parts.
                CurrentAnimation = AniName;
            }
        }

        return RetAnimationClip;
    }

    /// 현재 재생하든 애니메이션을 다시 재생..
    public void RePlayAnimation()
    {
        // Restarts CurrentPlayAnimation on all parts: stops everything, re-applies its wrap mode
        // and cross-fades into its clip. Speed and culling are not set again here, and nothing
        // happens before the first PlayAnimation.
        if (CurrentPlayAnimation == null)
            return;

        string AniName = CurrentPlayAnimation.AnimationUseClipName;
        int nPlayType = (int)CurrentPlayAnimation.int_AniPlayType;
        StopAnimation();

        int nPartCnt = (int)eCHARSLOTTYPE.eCHARSLOTTYPE_PARTCOUNT;
        GameObject PartRenderer = null;

        for (int i = 0; i < nPartCnt; i++)
        {
            PartRenderer = GetPartRenderer((eCHARSLOTTYPE)i);

            if (PartRenderer != null)
            {
                PartRenderer.animation.wrapMode = (WrapMode)nPlayType;
                PartRenderer.animation.CrossFade(AniName);
            }
        }
    }

    /// <summary>
    /// Plays on each part the first clip whose name lacks "Take", or "Take 001" when every clip
    /// name has it, looped and culled by the part's own renderers. CurrentPlayAnimation is not set,
    /// so RePlayAnimation does not restart this clip.
    /// </summary>
    public void StartPlayAnimation()
    {
        StopAnimation();

        int nPartCnt = (int)eCHARSLOTTYPE.eCHARSLOTTYPE_PARTCOUNT;
        GameObject PartRenderer = null;

        for (int i = 0; i < nPartCnt; i++)
        {
            PartRenderer = GetPartRenderer((eCHARSLOTTYPE)i);

            if (PartRenderer != null)
            {
                string AniName = "Take 001";
                foreach (AnimationState state in PartRenderer.animation)
                {
                    if (state != null && state.clip.name.Contains("Take") == false)
                    {
                        AniName = state.clip.name;
                        break;
                    }
                }
                PartRenderer.animation.wrapMode = WrapMode.Loop;
                PartRenderer.animation.cullingType = AnimationCullingType.BasedOnRenderers;
                PartRenderer.animation.Play(AniName);
            }
        }
    }


    public void PlayAnimationOption(string AniName, PlayMode ModeType)
    {

    }

    /// <summary>
    /// Freezes the named clip on every part by setting its speed to 0 and returns the speed read
    /// from the first part with a render, or 1.0 when no part has one. Passing that value to
    /// OnResumeAnimation restores motion; example: a clip at 1.5 returns 1.5, and resuming with 1.5
    /// brings it back. Every part with a render must contain the clip, since its state is indexed
    /// by name.
    /// </summary>
    public float OnPauseAnimation(string AniName)
    {
        float Speed = 1.0f;
        int nPartCnt = (int)eCHARSLOTTYPE.eCHARSLOTTYPE_PARTCOUNT;
        GameObject PartRenderer = null;
        int nCount = 0;
        for (int i = 0; i < nPartCnt; i++)
        {
            PartRenderer = GetPartRenderer((eCHARSLOTTYPE)i);

            if (PartRenderer != null)
            {
                if (nCount == 0)
                    Speed = PartRenderer.animation[AniName].speed;
                PartRenderer.animation[AniName].speed = 0;
                nCount++;
            }
        }

        return Speed;
    }

    /// <summary>
    /// Sets the named clip's speed on every part with a render; each of those parts must contain
    /// that clip.
    /// </summary>
    public void OnResumeAnimation(string animationClipName, float animationSpeed)
    {
        int nPartCnt = (int)eCHARSLOTTYPE.eCHARSLOTTYPE_PARTCOUNT;
        GameObject PartRenderer = null;

        for (int i = 0; i < nPartCnt; i++)
        {
            PartRenderer = GetPartRenderer((eCHARSLOTTYPE)i);

            if (PartRenderer != null)
            {
                PartRenderer.animation[animationClipName].speed = animationSpeed;
            }
        }
    }

    /// <summary>
    /// Creates one empty slot per part, 17 in all, so indices 0 to 16 match the enum, then builds
    /// the culling bounds used by PlayAnimation.
    /// </summary>
    void Awake()
    {
        for (int i = 0; i < (int)eCHARSLOTTYPE.eCHARSLOTTYPE_PARTCOUNT; ++i)
        {
            CharacterItemSlot newSlot = new CharacterItemSlot();
            PartSlot.Add(newSlot);
        }

        Vector3 size, center;
        // Box centred on the character's origin, 40 wide, 20 high and 40 deep, so it reaches 20
        // units to each side on x and z and 10 on y.
        center.x = center.y = center.z = 0.0f;
        size.x = 40.0f;
        size.y = 20.0f;
        size.z = 40.0f;

        m_AnimationBounds = new Bounds(center, size);
    }

    public void CreateAniControl(int nCharJobID)
    {
        // Adds an AnimationController to the parent object, links it back to this component and
        // gives it the animation group for the job id. An object with no parent gets no
        // controller, and pLinkedAnimationController keeps its previous value.
        if (gameObject.transform.parent)		//프리뷰 캐릭터 제외
        {
            pLinkedAnimationController =
                gameObject.transform.parent.gameObject.AddComponent<AnimationController>();

            if (pLinkedAnimationController != null)
            {
                //Clone Type
                pLinkedAnimationController.SetLinkCharacterBase(this, nCharJobID);

                Animation_BaseDataManager.instance.FindKeyTypeGroup(nCharJobID);
                Animation_BaseDataManager.AnimationBaseList AnimationBaseList = Animation_BaseDataManager.instance.FindKeyTypeGroup(nCharJobID);
                pLinkedAnimationController.SetAnimationBaseList(AnimationBaseList);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        ////처음 인벤에만 들어온 아이템은 로딩후 출력처리. 
        if (PartSlot != null)
        {
            //check and 착용슬롯 & 인벤 갖고잇는 아이템 체크하여 내 슬롯에 장착되면 로딩후 착용되게하는거.
            for (int i = 0; i < PartSlot.Count; i++)
            {
                // Each frame, slots whose game item has finished loading get their render built
                // here, since ExchangeItem may have run before the mesh was ready.
                CharacterItemSlot tParts = PartSlot[i];
                if (tParts != null && tParts.GameItem != null)
                {
                    //디폴트 무기 출력중은 디폴트무기는 리로드
                    if (tParts.GameItem.DefaultItemMesh != null)
                    {
                        // The default mesh stands in while the real item mesh is still loading;
                        // once loading completes with a real mesh the placeholder render is
                        // destroyed and the real mesh is registered in its place.
                        if (tParts.GameItem.GameItemMeshLoadType == GameItemData.eGameItemDataLoadType.eGameItemDataLoadType_LoadComplete
                            && tParts.GameItem.ItemMesh != null)
                        {
                            //실제 장착하는 무기가 있을수도..?? 없을수도.. 있으면 DefaultItemMesh 삭제 해줌
                            if (tParts.ItemRender != null)
                            {
                                // The placeholder render is removed and DefaultItemMesh cleared,
                                // so this slot leaves the default branch and is not rebuilt on
                                // later frames.
                                Destroy(PartSlot[i].ItemRender);
                                PartSlot[i].ItemRender = null;
                                tParts.GameItem.DefaultItemMesh = null;
                            }
                            RegisterRenderMesh(tParts.GameItem, i, tParts.nCharJobID);
                        }
                    }
                    else if (tParts.ItemRender == null)
                    {////장착하지 않은 아이템이 로딩되어서 착용되어야할 상황
                        // A slot with a game item but no render is filled once the item reports
                        // LoadComplete; a completed load with no mesh leaves the slot empty.
                        if (tParts.GameItem.GameItemMeshLoadType == GameItemData.eGameItemDataLoadType.eGameItemDataLoadType_LoadComplete)
                        {
                            if (tParts.GameItem.ItemMesh != null)
                            {
                                RegisterRenderMesh(tParts.GameItem, i, tParts.nCharJobID);
                            }
                        }
                    }
                }
            }
        }

        // Guider refresh: outside costume mode one is searched under the whole object only while
        // none is set; in costume mode the guider under the costume render replaces it each frame
        // when present, which is why Attach and Detach clear it.
        if (m_RuntimeObjectData != null)
        {
            if (m_bActiveCustume == false)
            {
                if (m_RuntimeObjectData.m_AnimationGuider == null)
                {
                    m_RuntimeObjectData.m_AnimationGuider = gameObject.GetComponentInChildren<AnimationGuider>();
                }
            }

            //EquippMode DefaultMode
            else
            {
                CharacterItemSlot Item = GetSlotItem(eCHARSLOTTYPE.eCHARSLOTTYPE_COSTUME);
                if (Item != null && Item.ItemRender != null)
                {
                    AnimationGuider tmpGuider = Item.ItemRender.GetComponentInChildren<AnimationGuider>();
                    if (m_RuntimeObjectData != null && tmpGuider != null)
                    {
                        m_RuntimeObjectData.m_AnimationGuider = tmpGuider;
                    }
                }
            }
        }
    }
}
