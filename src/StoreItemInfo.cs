/*
 * Displays one store item slot: name, stack count, icon, price with its currency icon, and a sale
 * or new badge. SetData reads the item row from the cash table for gem and gem-present slots and
 * from the base store table otherwise, then resets every widget through Init before enabling the
 * ones the row needs. The sale and new checks run after the normal price is shown, so a sale price
 * overwrites it. Update then recolors the price each frame according to whether the player can
 * afford it in the chosen currency.
 */
using UnityEngine;

public class StoreItemInfo : MonoBehaviour
{
	public UILabel m_ItemName;
	public UILabel m_ItemCount;
	public UILabel m_ItemPrice;
	public UISlicedSprite m_ItemIcon;
	public UISlicedSprite m_FriendPointPrice;
	public UISprite m_PriceIcon;
	public UISprite m_SelectSlot;
    public UISprite m_New;
    public UISprite m_Sale;
	public UIButtonMessage m_ButtonnMsg;
	public UIAtlas m_pLinkedAtlas;
    /// <summary>
    /// Table ID of the shown row; IsCheckSale uses it to look the row up again for sale prices.
    /// </summary>
    public int m_nStoreBaseTID = -1;
    /// <summary>
    /// Price compared against the player's balance in Update; stays -1 until SetData picks a
    /// currency.
    /// </summary>
    public float m_fItemPrice = -1;
    public STORE_SLOT_TYPE m_eSlotType = STORE_SLOT_TYPE.NONE;
    /// <summary>
    /// Update does nothing while this stays NONE.
    /// </summary>
    public ITEM_BUY_TYPE m_eBuyType = ITEM_BUY_TYPE.NONE;

	#region Init
    /// <summary>
    /// Hides every widget so a reused slot keeps nothing from its previous item; SetData re-enables
    /// only what applies.
    /// </summary>
    private void Init()
	{
		m_ItemName.enabled = false;
		m_ItemCount.enabled = false;
		m_ItemPrice.enabled = false;
		m_ItemIcon.enabled = false;
		m_FriendPointPrice.enabled = false;
		m_PriceIcon.enabled = false;
		m_SelectSlot.enabled = false;
        m_New.enabled = false;
        m_Sale.enabled = false;
	}
	#endregion

    #region SetData
    public void SetData(STORE_SLOT_TYPE eSlotType, int nBaseTID, GameObject TargetObject)
    {
        m_eSlotType = eSlotType;

        string text_SlotName;
        float int_RealMoney;
        int int_PriceGold;
        int int_PriceGem;
        int int_FriendPoint;
        int int_SellStack;
        string text_IconAtlasesName;
        string text_IconAtlasesBaseName;

        string text_SaleStartSellingDay;
        string text_SaleEndSellingDay;
        string text_SaleStartSellingTime;
        string text_SaleEndSellingTime;
        string text_PatchDay;

        // Both tables' rows expose the same fields; copying them into locals lets the rest of the
        // method work for either kind of slot.
        if (m_eSlotType == STORE_SLOT_TYPE.GEM || m_eSlotType == STORE_SLOT_TYPE.GEMPRESENT)
        {
            Store_AosCashData data = Store_AosCashDataManager.instance.GetTemplateData(nBaseTID);
            if (data == null)
            {
                Debug.LogError("Error!");
                return;
            }

            text_SlotName = data.text_SlotName;
            int_RealMoney = data.int_RealMoney;
            int_PriceGold = data.int_PriceGold;
            int_PriceGem = data.int_PriceGem;
            int_FriendPoint = data.int_FriendPoint;
            int_SellStack = data.int_SellStack;
            text_IconAtlasesName = data.text_IconAtlasesName;
            text_IconAtlasesBaseName = data.text_IconAtlasesBaseName;

            text_SaleStartSellingDay = data.text_SaleStartSellingDay;
            text_SaleEndSellingDay = data.text_SaleEndSellingDay;
            text_SaleStartSellingTime = data.text_SaleStartSellingTime;
            text_SaleEndSellingTime = data.text_SaleEndSellingTime;
            text_PatchDay = data.text_PatchDay;
        }
        else
        {
            Store_BaseData data = Store_BaseDataManager.instance.GetTemplateData(nBaseTID);
            if (data == null)
            {
                Debug.LogError("Error!");
                return;
            }

            text_SlotName = data.text_SlotName;
            int_RealMoney = data.int_RealMoney;
            int_PriceGold = data.int_PriceGold;
            int_PriceGem = data.int_PriceGem;
            int_FriendPoint = data.int_FriendPoint;
            int_SellStack = data.int_SellStack;
            text_IconAtlasesName = data.text_IconAtlasesName;
            text_IconAtlasesBaseName = data.text_IconAtlasesBaseName;

            text_SaleStartSellingDay = data.text_SaleStartSellingDay;
            text_SaleEndSellingDay = data.text_SaleEndSellingDay;
            text_SaleStartSellingTime = data.text_SaleStartSellingTime;
            text_SaleEndSellingTime = data.text_SaleEndSellingTime;
            text_PatchDay = data.text_PatchDay;
        }

        

        m_nStoreBaseTID = nBaseTID;
        m_ButtonnMsg.target = TargetObject;

        // Init runs before any widget is enabled below, so nothing it hides undoes the new state.
        Init();
        // The first positive price wins, in the order real money, gold, gem, friend point; a row
        // with all four at zero or below leaves the price hidden and the buy type as it was.
        if (int_RealMoney > 0)
        {
            m_eBuyType = ITEM_BUY_TYPE.CASH;
            m_fItemPrice = int_RealMoney;
            m_ItemPrice.enabled = true;
            // Cash prices show with a backslash prefix and no currency icon.
            m_ItemPrice.text = "\\" + int_RealMoney.ToString();
        }
        else if (int_PriceGold > 0)
        {
            m_eBuyType = ITEM_BUY_TYPE.GOLD;
            m_fItemPrice = int_PriceGold;
            m_PriceIcon.spriteName = "Shop_Pop_Gold_Icon";
            m_PriceIcon.enabled = true;
            m_ItemPrice.enabled = true;
            m_ItemPrice.text = int_PriceGold.ToString();
        }
        else if (int_PriceGem > 0)
        {
            m_eBuyType = ITEM_BUY_TYPE.GEM;
            m_fItemPrice = int_PriceGem;
            m_PriceIcon.spriteName = "Shop_Pop_Zam_Icon";
            m_PriceIcon.enabled = true;
            m_ItemPrice.enabled = true;
            m_ItemPrice.text = int_PriceGem.ToString();
        }
        else if (int_FriendPoint > 0)
        {
            m_eBuyType = ITEM_BUY_TYPE.FRIEND_POINT;
            m_fItemPrice = int_FriendPoint;
            // Friend-point prices use their own sprite instead of m_PriceIcon.
            m_FriendPointPrice.enabled = true;
            m_ItemPrice.enabled = true;
            m_ItemPrice.text = int_FriendPoint.ToString();
        }

        m_ItemCount.enabled = true;
        // Example: a stack of 10 shows as x10.
        m_ItemCount.text = "x" + int_SellStack.ToString();
        m_ItemName.enabled = true;
        m_ItemName.text = text_SlotName;

        // The three-argument overload takes the sprite name second and the atlas prefab name
        // third, so text_IconAtlasesName names the sprite and text_IconAtlasesBaseName picks the
        // atlas.
        CreateIconImage(m_ItemIcon, text_IconAtlasesName, text_IconAtlasesBaseName);

        // Saleüũ
        int NowDay = int.Parse(System.DateTime.Now.ToString("yyyyMMdd"));
        // Today as a yyyyMMdd integer and the time of day as an HHmmss integer, so 09:30:00 gives
        // 93000 and both windows compare numerically.
        int NowTime = int.Parse(System.DateTime.Now.ToString("HHmmss")); 
        SetSellState(text_SaleStartSellingDay, text_SaleEndSellingDay, text_SaleStartSellingTime, 
            text_SaleEndSellingTime, text_PatchDay, NowDay, NowTime);
    }
    /// <summary>
    /// Shows or hides the selection frame and resizes it to its sprite's native pixel size.
    /// </summary>
    public void SetSelectImage(bool flag)
    {
        m_SelectSlot.enabled = flag;
        m_SelectSlot.MakePixelPerfect();
    }

    /// <summary>
    /// Uses the atlas linked in the inspector and does nothing when none is linked; the sprite is
    /// enabled only if the atlas contains ImageName, so a missing name leaves the icon hidden after
    /// Init.
    /// </summary>
    private void CreateIconImage(UISprite TmpSprite, string ImageName)
    {
        if (m_pLinkedAtlas == null)
        {
            return;
        }

        UIAtlas TmpAtlas = m_pLinkedAtlas;
        TmpSprite.atlas = TmpAtlas;
        if (TmpSprite.atlas != null)
        {
            UIAtlas.Sprite n = TmpSprite.atlas.GetSprite(ImageName);
            if (n != null)
            {
                TmpSprite.enabled = true;
                TmpSprite.spriteName = ImageName;
                TmpSprite.MakePixelPerfect();
            }
        }
    }

    /// <summary>
    /// Takes the atlas from the icon prefab named AtlasName and enables the sprite only when that
    /// atlas holds ImageName; otherwise the icon stays hidden as Init left it.
    /// </summary>
    private void CreateIconImage(UISprite TmpSprite, string ImageName, string AtlasName)
    {
        GameObject PrefabObject = IconPrefabManager.instance.GetIconPrefabObject(AtlasName);
        if(PrefabObject == null)
        {
            Debug.LogError("Not Found IconPrefab");
            return;
        }
        UIAtlas TmpAtlas = PrefabObject.GetComponent<UIAtlas>();
        TmpSprite.atlas = TmpAtlas;
        if (TmpSprite.atlas != null)
        {
            UIAtlas.Sprite n = TmpSprite.atlas.GetSprite(ImageName);
            if (n != null)
            {
                TmpSprite.enabled = true;
                TmpSprite.spriteName = ImageName;
                TmpSprite.MakePixelPerfect();
            }
        }
    }

    // Saleüũ
    private void SetSellState(string SaleStartSellingDay, string text_SaleEndSellingDay, string text_SaleStartSellingTime,
        string text_SaleEndSellingTime, string text_PatchDay, int NowDay, int NowTime)
    {
        // The sale check comes first and returns early, so a slot shows at most one badge and a
        // sale hides the new badge.
        if (IsCheckSale(SaleStartSellingDay, text_SaleEndSellingDay, text_SaleStartSellingTime, text_SaleEndSellingTime, NowDay, NowTime))
        {
            m_Sale.enabled = true;
            return;
        }
        if (IsCheckNew(text_PatchDay, NowDay))
        {
            m_New.enabled = true;
            return;
        }

    }

    /// <summary>
    /// Returns true when now lies within every sale bound that is not "none"; all four "none" means
    /// no sale. Dashes are stripped from day bounds and colons from time bounds before parsing, and
    /// each comparison is inclusive. Day and time are checked separately, so the time bounds act as
    /// a daily window on each day inside the day range. On a sale it also overwrites m_fItemPrice
    /// and the shown price.
    /// </summary>
    private bool IsCheckSale(string SaleStartSellingDay, string text_SaleEndSellingDay, string text_SaleStartSellingTime,
        string text_SaleEndSellingTime, int NowDay, int NowTime)
    {
        if (SaleStartSellingDay.Equals("none") && text_SaleEndSellingDay.Equals("none") && text_SaleStartSellingTime.Equals("none") &&
            text_SaleEndSellingTime.Equals("none"))
        {
            return false;
        }

        if (!SaleStartSellingDay.Equals("none"))
        {
            int DayNumber1 = int.Parse(SaleStartSellingDay.Replace("-", string.Empty));
            if (NowDay < DayNumber1)
            {
                return false;
            }
        }

        if (!text_SaleEndSellingDay.Equals("none"))
        {
            int DayNumber2 = int.Parse(text_SaleEndSellingDay.Replace("-", string.Empty));
            if (NowDay > DayNumber2)
            {
                return false;
            }
        }

        if (!text_SaleStartSellingTime.Equals("none"))
        {
            // Example: "09:30:00" becomes 93000, so at 10:00:00 (NowTime 100000) the start bound
            // passes.
            int TimeNumber1 = int.Parse(text_SaleStartSellingTime.Replace(":", string.Empty));
            if (NowTime < TimeNumber1)
            {
                return false;
            }
        }

        if (!text_SaleEndSellingTime.Equals("none"))
        {
            int TimeNumber2 = int.Parse(text_SaleEndSellingTime.Replace(":", string.Empty));
            if (NowTime > TimeNumber2)
            {
                return false;
            }
        }

        // 세일이면 가격 변경
        // Gem and gem-present slots read the cash table, as SetData does.
        int SalePriceGold;
        int SalePriceGem;
        if (m_eSlotType == STORE_SLOT_TYPE.GEM || m_eSlotType == STORE_SLOT_TYPE.GEMPRESENT)
        {
            Store_AosCashData data = Store_AosCashDataManager.instance.GetTemplateData(m_nStoreBaseTID);
            if(data == null)
            {
                Debug.LogError("Error!");
                return false;
            }

            SalePriceGold = data.int_SalePriceGold;
            SalePriceGem = data.int_SalePriceGem;
        }
        else
        {
            Store_BaseData data = Store_BaseDataManager.instance.GetTemplateData(m_nStoreBaseTID);
            if(data == null)
            {
                Debug.LogError("Error!");
                return false;
            }

            SalePriceGold = data.int_SalePriceGold;
            SalePriceGem = data.int_SalePriceGem;
        }

        // A gold sale price wins over a gem one; with neither positive the normal price stays but
        // the slot still counts as on sale. The buy type and price icon are left as SetData set
        // them.
        if (SalePriceGold > 0)
        {
            m_fItemPrice = SalePriceGold;
            m_ItemPrice.text = SalePriceGold.ToString();    
        }
        else if (SalePriceGem > 0)
        {
            m_fItemPrice = SalePriceGem;
            m_ItemPrice.text = SalePriceGem.ToString();
        }

        return true;
    }

    /// <summary>
    /// A slot counts as new while today's yyyyMMdd number is at most the patch day number plus 7,
    /// including days before the patch day; "none" means never new.
    /// </summary>
    private bool IsCheckNew(string PatchDay, int NowDay)
    {
        if (PatchDay.Equals("none"))
        {
            return false;
        }

        int InPatchDay = int.Parse(PatchDay.Replace("-", string.Empty));
        if (NowDay <= InPatchDay + 7)
        {
            return true;
        }

        return false;
    }
    #endregion

    #region Update
    /// <summary>
    /// Runs every frame: gold, gem and friend-point prices get a currency tint when the player's
    /// balance covers m_fItemPrice and a shared reddish tint otherwise, while cash prices are
    /// always white.
    /// </summary>
    void Update()
    {
        if(m_eBuyType == ITEM_BUY_TYPE.NONE)
        {
            return;
        }

        if (m_eBuyType == ITEM_BUY_TYPE.GOLD)
        {
            if (m_fItemPrice <= DataMgr.instance.m_MyInfo.GetGold())
            {
                m_ItemPrice.color = new Color(1, 0.87f, 0.42f, 1);
            }
            else
            {
                m_ItemPrice.color = new Color(0.88f, 0.235f, 0.235f, 1);
            }
        }
        else if(m_eBuyType == ITEM_BUY_TYPE.GEM)
        {
            if (m_fItemPrice <= DataMgr.instance.m_MyInfo.GetGem())
            {
                m_ItemPrice.color = new Color(0.54f, 0.88f, 1, 1);
            }
            else
            {
                m_ItemPrice.color = new Color(0.88f, 0.235f, 0.235f, 1);
            }
        }
        else if(m_eBuyType == ITEM_BUY_TYPE.FRIEND_POINT)
        {
            if (m_fItemPrice <= DataMgr.instance.m_MyInfo.GetFriendPoint())
            {
                m_ItemPrice.color = new Color(0.92f, 0.63f, 0.13f, 1);
            }
            else
            {
                m_ItemPrice.color = new Color(0.88f, 0.235f, 0.235f, 1);
            }
        }
        else if (m_eBuyType == ITEM_BUY_TYPE.CASH)
        {
            m_ItemPrice.color = new Color(1, 1, 1, 1);
        }
    }
    #endregion
}
