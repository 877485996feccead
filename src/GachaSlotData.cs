/*
 * Drives one store slot in the gacha list. SetData stores the Store_BaseData row, then refreshes
 * the sale or new badge, icon, name and description, price and coupon counter in that order, all
 * reading m_StoreData. Row dates and times are compared with the device clock as plain yyyyMMdd
 * and HHmmss integers, and the literal "none" means no bound.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;

public class GachaSlotData : MonoBehaviour {
	public UISprite m_SlotItemImage;
	public UISprite m_SlotItemPriceIcon;
	public UISlicedSprite m_SlotSelectImage;
	public UILabel m_SlotItemName;
	public UILabel m_SlotDescription;
	public UILabel m_SlotItemPrice;
	public UISprite m_New;
	public UISprite m_Sale;
	public UILabel m_CouponCount;
	public UISlicedSprite m_CouponLabelBack;
	
	public Store_BaseData m_StoreData;
	public bool m_bIsSelect = false;
	public int m_nCouponItemTID = 0;
	public UIAtlas m_pLinkedAtlas;
	
	/// <summary>
	/// Clears only the data reference; labels and sprites keep whatever SetData last drew.
	/// </summary>
	public void Init(){
		m_StoreData = null;
	}
	
	public void SetData(Store_BaseData data, int nSlotTID){
		// Both badges are hidden first because SetSellState turns on at most one and never turns
		// them off.
		m_New.enabled = false;
		m_Sale.enabled = false;
		
		m_StoreData = data;
		
		m_SlotSelectImage.enabled = false;
		SetSellState();
		SetItemImage();
		SetItemName();
		SetItemPrice();
		SetCouponCount();
	}
	
	private void SetItemImage(){
		CreateIconImage(m_SlotItemImage, m_StoreData.text_IconAtlasesName, m_StoreData.text_IconAtlasesBaseName);
	}
	
	private void SetItemName(){
		ItemTemplateData data = ItemTemplateManager.instance.FindItemTemplate(m_StoreData.int_ItemTId);
		if(null == data){
			Debug.LogError("ItemTemplateData == null, nTID: " + m_StoreData.int_ItemTId);
			return;
		}
		
		// A type outside the four cases leaves the label color as it was before.
		eGACHAGROUPITEM_TYPE Type = (eGACHAGROUPITEM_TYPE)m_StoreData.int_ItemType;
		switch(Type)
		{
		case eGACHAGROUPITEM_TYPE.GACHAGROUPITEM_TYPE_NORMAL:
			m_SlotItemName.color = new Color(1f, 1f, 1f);			
			break;
		case eGACHAGROUPITEM_TYPE.GACHAGROUPITEM_TYPE_SPECIAL:
			m_SlotItemName.color = new Color(0.59f, 0.83f, 1f);			
			break;
		case eGACHAGROUPITEM_TYPE.GACHAGROUPITEM_TYPE_SUPER:
			m_SlotItemName.color = new Color(1f, 0.89f, 0.41f);		
			break;
		case eGACHAGROUPITEM_TYPE.GACHAGROUPITEM_TYPE_PLETINUM:
			m_SlotItemName.color = new Color(0.87f, 0.48f, 1f);
			break;
		}
		
		m_SlotItemName.enabled = true;		
		m_SlotDescription.enabled = true;
		m_SlotDescription.text = m_StoreData.text_SlotDescription;
		m_SlotItemName.text = data.text_ItemName;
	}
	
	private void SetItemPrice(){		
		// Only the first positive price is shown, checked as real money, then gold, then gem; a
		// real-money price gets no icon, and when all three are zero or less both price widgets
		// stay hidden.
		m_SlotItemPrice.enabled = false;
		m_SlotItemPriceIcon.enabled = false;
		if(m_StoreData.int_RealMoney > 0){
			m_SlotItemPrice.enabled = true;
			m_SlotItemPrice.text = m_StoreData.int_RealMoney.ToString();
			m_SlotItemPrice.color = new Color(1f, 1f, 1f, 1f);
		}
		else if(m_StoreData.int_PriceGold > 0){
			m_SlotItemPriceIcon.spriteName = "Shop_Pop_Gold_Icon";
			m_SlotItemPriceIcon.enabled = true;
			m_SlotItemPrice.enabled = true;
			m_SlotItemPrice.text = m_StoreData.int_PriceGold.ToString();
			m_SlotItemPrice.color = new Color(1f, 1f, 0f, 1f);
		}
		else if(m_StoreData.int_PriceGem > 0){
			m_SlotItemPriceIcon.spriteName = "Shop_Pop_Zam_Icon";
			m_SlotItemPriceIcon.enabled = true;
			m_SlotItemPrice.enabled = true;
			m_SlotItemPrice.text = m_StoreData.int_PriceGem.ToString();
			m_SlotItemPrice.color = new Color(0.54f, 0.88f, 1f, 1f);
		}
	}
	
	private void SetSellState(){
		// Written as digits, dates keep their numeric order equal to time order, so the plain int
		// comparisons below work as date checks.
		int nNowDay = int.Parse(System.DateTime.Now.ToString("yyyyMMdd"));
		int nNowTime = int.Parse(System.DateTime.Now.ToString("HHmmss"));
		
		// The sale badge wins over the new badge; once a sale applies, the patch day is not
		// checked.
		if(IsCheckSale(m_StoreData.text_SaleStartSellingDay, m_StoreData.text_SaleEndSellingDay, m_StoreData.text_SaleStartSellingTime, m_StoreData.text_SaleEndSellingTime, nNowDay, nNowTime)){
			m_Sale.enabled = true;
			return;
		}
		
		if(IsCheckNew(m_StoreData.text_PatchDay, nNowDay)){
			m_New.enabled = true;
			return;
		}
	}
	
	private bool IsCheckSale(string SaleStartSellingDay, string text_SaleEndSellingDay, string text_SaleStartSellingTime, string text_SaleEndSellingTime, int NowDay, int NowTime)
	{
		// All four bounds being none means the row has no sale; any subset of bounds may be set,
		// and each missing one is skipped.
		if(	SaleStartSellingDay.Equals("none") && text_SaleEndSellingDay.Equals("none") &&
			text_SaleStartSellingTime.Equals("none") && text_SaleEndSellingTime.Equals("none")){
			return false;
		}
		
		if(!SaleStartSellingDay.Equals("none"))
		{
			int StartDay = int.Parse(SaleStartSellingDay.Replace("-", string.Empty));
			if(NowDay < StartDay)	return false;
		}
		
		if(!text_SaleEndSellingDay.Equals("none"))
		{
			int EndDay = int.Parse(text_SaleEndSellingDay.Replace("-", string.Empty));
			if(NowDay > EndDay)	return false;
		}
		
		// Time bounds are checked apart from the day bounds, so they form a daily window: a start
		// time of 10:00:00 becomes 100000, and at 09:30:00 (93000) the check fails on every day of
		// the period. Both ends are inclusive.
		if(!text_SaleStartSellingTime.Equals("none"))
		{
			int StartTime = int.Parse(text_SaleStartSellingTime.Replace(":", string.Empty));
			if(NowTime < StartTime)	return false;
		}
		
		if(!text_SaleEndSellingTime.Equals("none"))
		{
			int EndTime = int.Parse(text_SaleEndSellingTime.Replace(":", string.Empty));
			if(NowTime > EndTime)	return false;
		}
		
		if(m_StoreData.int_SalePriceGold > 0){
			m_SlotItemPrice.text = m_StoreData.int_SalePriceGold.ToString();
		}
		else if(m_StoreData.int_SalePriceGem > 0){
			m_SlotItemPrice.text = m_StoreData.int_SalePriceGem.ToString();
		}
		
		return true;
	}
	
	private bool IsCheckNew(string PatchDay, int NowDay)
	{
		if(PatchDay.Equals("none")){
			return false;
		}
		
		int PatchingDay = int.Parse(PatchDay.Replace("-", string.Empty));
		// Plain addition is only a fallback for strings that are not a valid calendar date; it
		// ignores month ends.
		int LastNewDay = PatchingDay + 7;
		System.DateTime PatchDate;
		if(System.DateTime.TryParseExact(PatchingDay.ToString("D8"), "yyyyMMdd", CultureInfo.InvariantCulture, DateTimeStyles.None, out PatchDate)){
			// Calendar addition rolls over correctly: day 28 of a 31-day month plus seven becomes
			// day 04 of the next month, where integer addition would give day 35. The new badge
			// lasts through the seventh day after the patch day.
			LastNewDay = int.Parse(PatchDate.AddDays(7).ToString("yyyyMMdd", CultureInfo.InvariantCulture));
		}
		if(NowDay <= LastNewDay){
			return true;
		}
		
		return false;
	}
	
	
	private void CreateIconImage(UISprite TmpSprite, string ImageName, string AtlasName)
	{
		GameObject prefab = IconPrefabManager.instance.GetIconPrefabObject(AtlasName);
		if(prefab == null)
		{
			Debug.LogError("Not Found IconPrefab");
			return;
		}
		
		UIAtlas atlas = prefab.GetComponent<UIAtlas>();				
		TmpSprite.atlas = atlas;		
		
		if(null != TmpSprite.atlas)
		{
			UIAtlas.Sprite sp = TmpSprite.atlas.GetSprite(ImageName);
			if(null != sp)
			{
				TmpSprite.enabled = true; 
				TmpSprite.spriteName = ImageName;
				TmpSprite.MakePixelPerfect();
			}
		}
	}
	
	public void SetSelectImage(bool flag){
		m_bIsSelect = flag;
		m_SlotSelectImage.enabled = flag;
	}
	
	public void SetCouponCount()
	{
		// Resets to 0 and hides the counter so a slot with no matching coupon shows nothing.
		m_nCouponItemTID = 0;
		m_CouponCount.enabled = false;
		m_CouponLabelBack.enabled = false;
		
		List<TBuffItem> BuffItemData = DataMgr.instance.m_MyInfo.GetBuffItemList();
		foreach(TBuffItem BuffItemInfoData in BuffItemData)
		{			
			ItemTemplateData TemplateData = ItemTemplateManager.instance.FindItemTemplate(BuffItemInfoData.m_nItemTID);
			if(TemplateData == null){
				Debug.LogError("ItemTemplateData == null, TID: "+BuffItemInfoData.m_nItemTID);
				continue;
			}
			
			if(TemplateData.int_ItemType != ITEM_TYPE.ITEM_TYPE_BUFF){
				continue;
			}
			
			if(TemplateData.int_ItemSubType != 10){
				continue;
			}
			
			// A job id of 0 on the template means any job; otherwise it must match the selected
			// character's job.
			if(TemplateData.int_UseJobID != 0 && RegistrationCharacterManager.instance.m_CurSelectCharData.GetJobID() != TemplateData.int_UseJobID){
				continue;
			}
			
			// The first matching buff item with a positive count wins and ends the loop; its
			// template id is kept in m_nCouponItemTID.
			if(m_StoreData.int_RewardGroupTID == TemplateData.int_RewardGroupTID && BuffItemInfoData.m_sItemCount > 0){
				m_nCouponItemTID = TemplateData.int_ItemTID;
				m_CouponCount.enabled = true;
				m_CouponLabelBack.enabled = true;
				m_CouponCount.text = BuffItemInfoData.m_sItemCount.ToString();
				
				break;
			}
		}		
	}
}
