/*
 * Draws one category tab in a scrolling strip and scales and highlights it by its distance from
 * the panel's clip centre. Start finds the drag panel two levels up and takes the cell width from
 * the parent grid. The menu must call SetData, which stores the menu and picks the tab's icon
 * sprite. Each Update shrinks the tab as it leaves the centre and selects it within half a cell,
 * and selection reports the tab to the menu. A click springs the panel to centre the tab.
 */
using UnityEngine;

public class ItemTypeTab : MonoBehaviour {

	public NewInvenMenu			m_InvenMenu = null;
	
	// Icon Images
	public UISprite		m_TypeSprite;
	public UISlicedSprite	m_SelectSlot;
	public UISprite		m_NoneSelectSlot;

	// Transform Object
	public Transform		m_Trans;
	
	// Drag Panel
	public UIDraggablePanel	m_DragPanel;
	
	// Drag Affect Value
	public Vector3			m_Scale = new Vector3();
	/// <summary>
	/// These defaults are replaced in Start. With m_DownScale 0.2, a tab shrinks to no less than
	/// 80% of m_Scale.
	/// </summary>
	public float			m_CellWidth = 60.0f;
	public float			m_DownScale = 0.2f;
	
	public CHAR_SUBTAB	m_ItemType;

	void OnDestroy()
	{
		m_InvenMenu = null;
	
		// Icon Images
		m_TypeSprite = null;
		m_SelectSlot = null;
		m_NoneSelectSlot = null;
		
		// Transform Object
		m_Trans = null;
		
		// Drag Panel
		m_DragPanel = null;
	}

	void Start() {
		m_DragPanel = transform.parent.parent.gameObject.GetComponent<UIDraggablePanel>();
		
		if(m_DragPanel == null)
		{
			Debug.LogError("UIDraggablePanel == null");
			return;
		}
		
		UIGrid tempUIGrid = transform.parent.gameObject.GetComponent<UIGrid>();
		
		if(tempUIGrid == null)
		{
			Debug.LogError("UIGrid == null");
			return;
		}
		
		m_CellWidth = tempUIGrid.cellWidth;
		
		m_Trans = transform;
		
		// The scale at Start is the full-size reference that Update scales down from.
		m_Scale = m_Trans.localScale;
	}
	
	public void SetData(NewInvenMenu InvenMenu, CHAR_SUBTAB	eType)
	{
		m_InvenMenu = InvenMenu;
		
		if(m_InvenMenu == null)
		{
			Debug.LogError("NewInvenMenu == null");
			return;
		}
		
		m_ItemType = eType;
		
		Init();
		
		SetIconImage();
	}

	private void Init()
	{
		m_TypeSprite.enabled = false;
		m_SelectSlot.enabled = false;
		m_NoneSelectSlot.enabled = false;
	}

	private void SetIconImage()
	{
		m_TypeSprite.enabled = true;
		
		switch(m_ItemType)
		{
		case CHAR_SUBTAB.WEAPONTAB: 
			// The sprite name comes from the message table by id. An unlisted tab keeps its
			// previous sprite name.
			m_TypeSprite.spriteName = MessageStringManager.instance.FindMessageText(199064);
			break;
		case CHAR_SUBTAB.ARMORTAB: 
			m_TypeSprite.spriteName = MessageStringManager.instance.FindMessageText(199065);
			break;
		case CHAR_SUBTAB.ACCESSORYTAB: 
			m_TypeSprite.spriteName = MessageStringManager.instance.FindMessageText(199066);
			break;
		case CHAR_SUBTAB.COSTUMETAB: 
			m_TypeSprite.spriteName = MessageStringManager.instance.FindMessageText(199067);
			break;
		case CHAR_SUBTAB.CONSUMABLESTAB: 
			m_TypeSprite.spriteName = MessageStringManager.instance.FindMessageText(199068);
			break;
		case CHAR_SUBTAB.ALLITEMTAB: 
			m_TypeSprite.spriteName = MessageStringManager.instance.FindMessageText(199069);
			break;
		}
		
		m_TypeSprite.MakePixelPerfect();
	}

	void Update () {
		
		if(m_DragPanel != null)
		{
			Vector4 DragPanelClip = m_DragPanel.panel.clipRange;
			Transform tempTransform = m_DragPanel.panel.cachedTransform;
			
			Vector3 DragPanelPos = tempTransform.localPosition;
			// Unlike InvenItemSlot, the reference is the clip centre, with no half-width or extra
			// offset.
			DragPanelPos.x += DragPanelClip.x;
			DragPanelPos.y += DragPanelClip.y;
			
			DragPanelPos = tempTransform.parent.TransformPoint(DragPanelPos);
			
			Vector3 tempWorldPos = tempTransform.InverseTransformPoint(m_Trans.position);
			Vector3 tempLocalPosition = tempTransform.InverseTransformPoint(DragPanelPos);
			
			Vector3 LocalPos = tempWorldPos - tempLocalPosition;
			
			float lfDist = Mathf.Abs(LocalPos.x);
			
			// Distance is capped at one cell. With m_CellWidth 60, an offset of 30 gives (60 - 30
			// × 0.2) / 60 = 0.9 of m_Scale. Any offset of 60 or more stays at 0.8.
			float lfClapmDist = Mathf.Clamp(lfDist,0,m_CellWidth);
			
			m_Trans.localScale = ((m_CellWidth - (lfClapmDist * m_DownScale)) / m_CellWidth) * m_Scale;
			
			// Within half a cell counts as selected. Because this runs every frame, a centred tab
			// calls SetOpenInvenItem every frame.
			if(lfDist < m_CellWidth / 2)
			{
				SetSelectImage(true);
			}else
			{
				SetSelectImage(false);
			}
		}
	}
	
	public void ClickSelectItemType(GameObject go)
	{
		SoundMgr.instance.UISoundPlay(2007);
		
		Vector4 DragPanelClip = m_DragPanel.panel.clipRange;
		Transform tempTransform = m_DragPanel.panel.cachedTransform;
		
		Vector3 DragPanelPos = tempTransform.localPosition;
		DragPanelPos.x += DragPanelClip.x;
		DragPanelPos.y += DragPanelClip.y;
		
		DragPanelPos = tempTransform.parent.TransformPoint(DragPanelPos);
		
		Vector3 InputPos = DragPanelPos;
		
		InputPos.x = m_Trans.position.x;
		
		Vector3 tempWorldPos = tempTransform.InverseTransformPoint(InputPos);
		Vector3 tempLocalPosition = tempTransform.InverseTransformPoint(DragPanelPos);
		
		Vector3 LocalPos = tempWorldPos - tempLocalPosition;
		
		// Moves the panel by the tab's offset from the clip centre, with spring strength 8.
		SpringPanel.Begin(m_DragPanel.gameObject,tempTransform.localPosition - LocalPos, 8.0f);
	}
	
	/// <summary>
	/// m_InvenMenu must already be set by SetData before a tab can be selected. The selected tab's
	/// icon is raised to depth 1 and the others drop to 0.
	/// </summary>
	public void SetSelectImage(bool flag)
	{
		m_SelectSlot.enabled = flag;
		m_SelectSlot.MakePixelPerfect();
		
		m_NoneSelectSlot.enabled = !flag;
		m_NoneSelectSlot.MakePixelPerfect();
		
		if(flag == true)
		{
			m_InvenMenu.SetOpenInvenItem(this,m_ItemType,true);
			m_TypeSprite.depth = 1;
		}else
		{
			m_TypeSprite.depth = 0;
		}
		
		m_TypeSprite.MakePixelPerfect();
	}
}
