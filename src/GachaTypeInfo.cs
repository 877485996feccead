/*
 * One gacha type tab inside a draggable grid list, sized and selected by its distance from the
 * list's visible center. Start caches the grid's cell width, the grandparent UIDraggablePanel and
 * the tab's base scale. Update recomputes that distance every frame, shrinks the tab with it and
 * toggles selection, which reports the selected tab to GUIStore. SetData must supply a GUIStore
 * before selection does anything.
 */
using UnityEngine;

public class GachaTypeInfo : MonoBehaviour {
	//Common Data
	public GUIStore m_GuiStore;
	
	//Data
	public UISprite m_TypeSprite;
	public UISprite m_SelectSlot;
	public UISprite m_NoneSelectSlot;
	public Store_SlotData m_SlotData;
	
	//Effect Data
	public UIDraggablePanel m_DragPanel = null;
	public Transform m_Trans;
	public Vector3 m_Scale = new Vector3();
	public float m_CellWidth = 90;
	public float m_DownScale = 0.2f;
	
	void Start () {
		// The hierarchy is expected to be panel, then grid, then this tab; on failure Start
		// returns before m_Trans and m_Scale are cached.
		m_DragPanel = transform.parent.parent.gameObject.GetComponent<UIDraggablePanel>();
		if(m_DragPanel == null){
			Debug.LogError("UIDraggablePanel == null");
			return;
        }
		
		UIGrid Grid = transform.parent.gameObject.GetComponent<UIGrid>();
		if(Grid == null){
			Debug.LogError("UIGrid == null");
			return;
        }
		
		m_CellWidth = Grid.cellWidth;
		
        m_Trans = transform;
        m_Scale = m_Trans.localScale;
	}
		
	private void Init() {
        m_TypeSprite.enabled = false;
        m_SelectSlot.enabled = false;
        m_NoneSelectSlot.enabled = false;
    }
	
	public void SetData(Store_SlotData data, GUIStore parantScript) {
		m_SlotData = data;
		if(null == m_SlotData){
			Debug.LogError("Store_BaseData == null");
			return;
		}

		m_GuiStore = parantScript;
		if(m_GuiStore == null)
		{
			Debug.LogError("GUIStore == null");
			return;
		}
		
		Init();
		CreateIconImage(m_TypeSprite, m_SlotData.text_SlotIconAtlasesName, m_SlotData.text_SlotIconAtlasesBaseName);
	}
	
	public void SetSelectImage(bool flag){
		// Selection is ignored until SetData has supplied a GUIStore.
		if(m_GuiStore == null)
		{
			return;
		}
		
        m_SelectSlot.enabled = flag;
		m_SelectSlot.MakePixelPerfect();
		m_NoneSelectSlot.enabled = !flag;
		m_NoneSelectSlot.MakePixelPerfect();
		
		if(flag){
			// Runs on every frame the tab stays selected, since Update calls this method each
			// frame.
			m_GuiStore.SetSelectGachaTypeInfo(this);
			m_TypeSprite.depth = 1;
		}
		else{	
			m_TypeSprite.depth = 0;
		}
		m_TypeSprite.MakePixelPerfect();
    }
	
    private void CreateIconImage(UISprite TmpSprite, string ImageName, string AtlasName){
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
    
    private void ClickSelectGachaType(GameObject go){
		SoundMgr.instance.UISoundPlay(2007);
		
        Vector4 PanelClipRange = m_DragPanel.panel.clipRange;
        Transform dragTransform = m_DragPanel.panel.cachedTransform;
        Vector3 PanelCenterVec = dragTransform.localPosition;
        // Adding the clip range's x and y to the panel's local position gives the center of the
        // visible area in the parent's space, which is then turned into world space.
        PanelCenterVec.x += PanelClipRange.x;
        PanelCenterVec.y += PanelClipRange.y;
        PanelCenterVec = dragTransform.parent.TransformPoint(PanelCenterVec);
        
        Vector3 SlotPos = PanelCenterVec;
        // Only the tab's horizontal position is used, so the spring below moves the list sideways
        // just enough to bring this tab to the center.
        SlotPos.x = m_Trans.position.x;
        
        Vector3 LocalSlotPos = dragTransform.InverseTransformPoint(SlotPos);
        Vector3 LocalPanelCenterVec = dragTransform.InverseTransformPoint(PanelCenterVec);
        Vector3 Range = LocalSlotPos - LocalPanelCenterVec;
        SpringPanel.Begin(m_DragPanel.gameObject, dragTransform.localPosition - Range, 8f); 
        
    }
	
	private void Update() {
        Vector4 PanelClipRange = m_DragPanel.panel.clipRange;
        Transform dragTransform = m_DragPanel.panel.cachedTransform;
        Vector3 PanelCenterVec = dragTransform.localPosition;
        PanelCenterVec.x += PanelClipRange.x;
        PanelCenterVec.y += PanelClipRange.y;
        PanelCenterVec = dragTransform.parent.TransformPoint(PanelCenterVec);
        
        Vector3 LocalSlotPos = dragTransform.InverseTransformPoint(m_Trans.position);
        Vector3 LocalPanelCenterVec = dragTransform.InverseTransformPoint(PanelCenterVec);
        Vector3 Range = LocalSlotPos - LocalPanelCenterVec;
		
		// Scale falls linearly with distance: with cell width 90 and m_DownScale 0.2, a tab 45
		// units away gets (90 - 9) / 90 = 0.9 of its base scale, and a tab a full cell or more
		// away stays at 0.8.
		float disbandAbsolute = Mathf.Abs(Range.x);
		float disbandClamped = Mathf.Clamp(disbandAbsolute, 0, m_CellWidth);
		m_Trans.localScale = (((m_CellWidth-(disbandClamped*m_DownScale))/m_CellWidth)*m_Scale);
		
		// A tab counts as selected while it is within half a cell of center, 45 units for a
		// 90-wide cell.
		if(disbandAbsolute < (m_CellWidth/2)){
			SetSelectImage(true);
		}
		else{
			SetSelectImage(false);	
		}
    }
}
