using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// NGUI 원본그리드 클래스
/// 회전형 인벤토리를 위해 수정 제작. 2013. 04. 02
/// 
/// </summary>


[AddComponentMenu("NGUI/Interaction/Grid")]
[ExecuteInEditMode]
public class CustomUIGrid : MonoBehaviour
{
	public enum Arrangement
	{
		Horizontal,
		Vertical,
	}

	public Arrangement arrangement;	
	public int  maxPerLine	= 0;
	public bool hideInactive	= true;
	public bool repositionNow	= false;
	public bool sorted			= false;
	
	public SpringPanel	pMainSpringPanel;
	public UIDraggablePanel pUIDraggablePanel;
	public bool bIsActiveSpring	= false;

	/// <summary>
	/// 셀 간격
	/// </summary>
	public float cellWidth	= 200f;
	public float cellHeight	= 200f;

	//슬롯들 간격
	public float fCardInterval = 0.85f;

	//최소,최대 스케일 인자
	float fMinScaleFactor = 0.40f;
	float fMaxScaleFactor = 0.85f;

	bool mStarted = false;
	
	/// <summary>
	/// mStarted must be set before Reposition, because Reposition only sets repositionNow and
	/// returns until Start has run.
	/// </summary>
	void Start ()
	{
		mStarted = true;
		Reposition();

		//부모 Panel을 찾기 위한 코드
		FindSpringPanel();
	}

	/// <summary>
	/// 초기화
	/// </summary>
	void FindSpringPanel()
	{
		//자식의 부모 Parent 
		if (transform.parent != null)
		{
			//해당 부모님 찾아서 gameObject에 넣음
			GameObject entity = transform.parent.gameObject;
			if (entity != null)
			{
				//해당 entity의 Spring Panel을 가져옴.
				SpringPanel SpringPanel = entity.GetComponent<SpringPanel>();
				if (SpringPanel != null)
				{
					pMainSpringPanel = SpringPanel;
					pUIDraggablePanel = pMainSpringPanel.gameObject.GetComponent<UIDraggablePanel>();
				}
				else
				{
					SpringPanel = entity.GetComponentInChildren<SpringPanel>();
					if (SpringPanel != null)
					{
						pMainSpringPanel = SpringPanel;
						pUIDraggablePanel = pMainSpringPanel.gameObject.GetComponent<UIDraggablePanel>();
					}
				}
			}
		}
	}

	/// <summary>
	/// This runs every frame, and in edit mode too because of ExecuteInEditMode, so card scales and
	/// the selection follow the panel while it is dragged or springing.
	/// </summary>
	void Update ()
	{
		Reposition();
	}

	/// <summary>
	/// Callback used to sort the items by name.
	/// </summary>
	
	static public int SortByName (Transform a, Transform b) { return string.Compare(a.name, b.name); }

	/// <summary>
	/// 가로, 세로 중간 크기에서 Scale이 변화될 시점을 찾는 함수
	/// </summary>
	/// <returns>찾았을 경우 ChildCount, 못 찾았을경우 엔드 값</returns>
	public int FindDifferenceXScale()
	{
		
		// Returns the child index of the larger card at the first pair of neighbouring active
		// cards whose x scales differ by more than 0.001. It returns -1 when all scales match or
		// there are fewer than two cards.
		Transform t = transform;
		float fBeforeScale = 0;
		int nBeforeIndex = -1;
		
		for (int i = 0; i < t.childCount; ++i)
		{
			Transform child = t.GetChild(i);
			if (!NGUITools.GetActive(child.gameObject) && hideInactive) continue;
			
            float fTempscale = child.localScale.x;
			
			if(nBeforeIndex < 0)
				fBeforeScale = fTempscale;
			else
			{
				float fDiff = fBeforeScale - fTempscale;

				if(fDiff > 0.001f)
				{
					return nBeforeIndex;
				}
				else if(fDiff < -0.001f)
				{
					return i;
				}

				fBeforeScale = fTempscale;
			}
			nBeforeIndex = i;
        }

		return (-1);
	}

	/// <summary>
	/// Returns the raw child index, which also counts skipped children. It returns -1 when the
	/// object is not a child, or is inactive while hideInactive is set.
	/// </summary>
	public int FindSameObjectCount(GameObject pObject)
	{
		Transform t = transform;
		
		for (int i = 0; i < t.childCount; ++i)
		{
			Transform child = t.GetChild(i);
			if (!NGUITools.GetActive(child.gameObject) && hideInactive) continue;
			
			if(pObject == child.gameObject)
			{
				return i;
			}
        }
		
		return (-1);
	}

	/// <summary>
	/// Returns null when the index is past the last child, or the child is inactive while
	/// hideInactive is set.
	/// </summary>
	public GameObject FindChildObject(int i)
	{
		Transform t = transform;
		if( i < t.childCount)
		{
			Transform child = t.GetChild(i);
			if (!NGUITools.GetActive(child.gameObject) && hideInactive) return (null);
			return child.gameObject;
		}
		
		return (null);
	}

	/// <summary>
	/// 슬롯 GameObject의 이름변경	   ex) Slot1, Slot2
	/// </summary>
	public void ModifyItemSlotName(string FirstName)
	{
		// Inactive children are renamed too, so each suffix equals the child index. For example,
		// "Slot" gives Slot0, Slot1, and so on.
		Transform t = transform;
		string name;

		for (int i = 0; i < t.childCount; ++i)
		{
			Transform child = t.GetChild(i);

			name = FirstName + i.ToString();
			child.gameObject.name = name;
		}
	}

	/// <summary>
	/// 메인 화면에 출력되는 슬롯부분 아이템 타입 초기화
	/// </summary>
	public void InitChildObjectScale()
	{
		// Selects only the first active child that has an InvenItemSlot, then stops.
		Transform t = transform;
			
		for (int i = 0; i < t.childCount; ++i)
		{
			Transform child = t.GetChild(i);
			
			if (!NGUITools.GetActive(child.gameObject) && hideInactive) continue;

			InvenItemSlot itemslot;
			
			itemslot = child.gameObject.GetComponent<InvenItemSlot>();
			
			if(itemslot != null)
			{								
				itemslot.ClickSelectItemType(itemslot.gameObject);
				break;			
			}
        }
	}

	/// <summary>
	/// 리사이즈, 회전부분
	/// </summary>	
	public void SetResizeScale()
	{
		// Shrinks every slot to the minimum scale, then enlarges the one nearest its anchor if it
		// lies within cellWidth / 1.5. With cellWidth 200 the radius is 133.3, and a distance of
		// 33.3 gives 0.40 + 0.45 * 0.75 = 0.7375. Distance 0 gives 0.85.
		Transform t = transform;
		float fNearClientOffset = float.MaxValue;		
		InvenItemSlot pSelectSlot = null;
		float fReSizeValue = fMinScaleFactor;
		
		// 우선 모든 슬롯을 최소화 시켜둠.
		for (int i = 0; i < t.childCount; ++i)
		{
			Transform child = t.GetChild(i);
			if (!NGUITools.GetActive(child.gameObject) && hideInactive) continue;

			InvenItemSlot itemslot;
			itemslot = child.gameObject.GetComponent<InvenItemSlot>();
			
			if(itemslot != null && itemslot.m_Trans != null)
			{
				// 슬롯 최소화
				itemslot.m_Trans.localScale = new Vector3(fMinScaleFactor, fMinScaleFactor, 1f);				
				
				// 가장 최소의 자신의 슬롯거리와 가까운 슬롯을 찾는다.
				float fTemp = itemslot.GetItemSlotDist();
				float fDist = Mathf.Abs(fTemp);
				
				// 반경 Radian 의 범위 밖에는 타입변경을 하지 않음.
				if(fDist < fNearClientOffset && fDist <= cellWidth / 1.5f)
				{
					pSelectSlot = itemslot;				
					fNearClientOffset = fDist;
				}
			}
        }
		
		if(pSelectSlot != null)
		{
			// 카드크기 설정 및 카드 선택
			float fDiffValue = 1.0f - fNearClientOffset / (cellWidth/1.5f);		
			fReSizeValue = fMinScaleFactor + (fMaxScaleFactor - fMinScaleFactor) * fDiffValue;
			pSelectSlot.m_Trans.localScale = new Vector3(fReSizeValue, fReSizeValue, 1f);
			
			// Distances within 0.01 count as settled. A settled card clears the spring flag
			// without a new selection.
			if(fNearClientOffset >= -0.01f && fNearClientOffset <= 0.01f)
			{
				fNearClientOffset = 0;
			}
			
			if(fNearClientOffset == 0) 
				bIsActiveSpring = false;
			
			//이전과 위치가 다른 slot을 선택했을 경우에만 타입이 변경되도록 한다.
			if(pMainSpringPanel != null && fNearClientOffset != 0.0f && bIsActiveSpring == true && pMainSpringPanel.enabled == false)
			{
				pSelectSlot.ClickSelectItemType(pSelectSlot.gameObject);
				bIsActiveSpring = false;
				Util.DebugLog("CustomUIGrid Type 2 Setting FALSE");
			}
			
			//슬롯들의 크기가 바뀌면서 메뉴부분의 크기도 바뀜
			if(pSelectSlot.GetInvenMenu() != null)
			{
				// The menu is refreshed on every call, so it follows the card size as it changes.
				pSelectSlot.GetInvenMenu().SetItemData(pSelectSlot.m_SlotItemData);
			}
		}		
	}

	/// <summary>
	/// Main Function
	/// </summary>
	public void Reposition ()
	{
		if (!mStarted) { repositionNow = true; return; }
		
		Transform t = transform;
		int x = 0;
		int y = 0;

		// The sorted branch is a plain grid. It collects only active children, whatever
		// hideInactive says.
		if (sorted)
		{
			List<Transform> list = new List<Transform>();
			
			for (int i = 0; i < t.childCount; ++i)
			{
				Transform child = t.GetChild(i);
				if (child && NGUITools.GetActive(child.gameObject)) list.Add(child);
			}
			
			list.Sort(SortByName);
			
			for (int i = 0, imax = list.Count; i < imax; ++i)
			{
				Transform child = list[i];
				if (!NGUITools.GetActive(child.gameObject) && hideInactive) continue;
				float depth = child.localPosition.z;
				
				child.localPosition = (arrangement == Arrangement.Horizontal) ?
					new Vector3(cellWidth * x, -cellHeight * y, depth) :
					new Vector3(cellWidth * y, -cellHeight * x, depth);
				
				if (++x >= maxPerLine && maxPerLine > 0)
				{
					x = 0;
					++y;
				}
			}
		}
		else
		{		
			// 슬롯들의 화면 정보 초기화
			SetResizeScale();
			
			// cardScaleX변화가 주어진 index 구하기
			int nScaleXIndex = FindDifferenceXScale();

			// 초기 배치할 시작 위치
			Vector2 startPt = Vector2.zero;
			
			// 선두에 있는 카드 조정값 구하기 -> 오른쪽으로 밀어줘야 하기 때문에 중간값만큼 빼준다.
			float preChildHalfWidth = 0.0f;
			// Cards before the enlarged one are widened, so the row start moves left by the extra
			// width. A fully enlarged card (0.85) gives a coefficient of 1, a scale of 1.5, and a
			// start of -(200 * 1.5 - 200) = -100.
			if(0 < nScaleXIndex)
			{
				float fCoefScale = 1.0f;
				if(0 <= nScaleXIndex && nScaleXIndex < t.childCount)
				{
					Transform trChild = t.GetChild(nScaleXIndex);				
					if(trChild !=null )
					{
						float fMaxfMinScaleDiff = fMaxScaleFactor - fMinScaleFactor;
						float fTrChildBetweenScaleDiff = trChild.localScale.x - fMinScaleFactor;
						fCoefScale = fTrChildBetweenScaleDiff / fMaxfMinScaleDiff ;
					}
				}
				
				float fScale = 1.0f + 0.5f * fCoefScale;
				preChildHalfWidth = cellWidth * fScale - cellWidth;
				startPt.x -= preChildHalfWidth;
			}
			
			
			// 카드에 대해 cardScale 적용
			for (int i = 0; i < t.childCount; ++i)
			{
				Transform child = t.GetChild(i);
				if (!NGUITools.GetActive(child.gameObject) && hideInactive) continue;
				
				// Card 원래의 localScale 값
				Vector3 cardScaleTemp = child.localScale;
				
				// -1 means no card is enlarged, so every card keeps the base width.
				if( nScaleXIndex == -1 )
				{
					cardScaleTemp.x = 1.0f;
					cardScaleTemp.y = 1.0f;
				}
				else
				{
					// The card before the enlarged one and the enlarged one both get 1 + 0.5 *
					// coefficient. The coefficient maps the scale 0.40..0.85 onto 0..1.
					if(i == nScaleXIndex-1)
					{
						float fCoefScale = 1.0f;
						if(0 <= nScaleXIndex && nScaleXIndex < t.childCount)
						{
							Transform trChild = t.GetChild(nScaleXIndex);				
							if(trChild !=null )
							{
								float fMaxfMinScaleDiff = fMaxScaleFactor - fMinScaleFactor;
								float fTrChildBetweenScaleDiff = trChild.localScale.x - fMinScaleFactor;
								fCoefScale = fTrChildBetweenScaleDiff / fMaxfMinScaleDiff ;
							}
						}
						
						cardScaleTemp.x = 1.0f + 0.5f * fCoefScale;
						cardScaleTemp.y = 1.0f;
					}
					else if(i == nScaleXIndex)
					{
						float fMaxfMinScaleDiff = fMaxScaleFactor - fMinScaleFactor;
						float fTrChildBetweenScaleDiff = cardScaleTemp.x - fMinScaleFactor;
						float fCoefScale = fTrChildBetweenScaleDiff / fMaxfMinScaleDiff ;

						cardScaleTemp.x = 1.0f + 0.5f * fCoefScale;
						cardScaleTemp.y = 1.0f;
					}					
					else
					{
						cardScaleTemp.x = 1.0f;
						cardScaleTemp.y = 1.0f;
					}
				}
				
				// The step is cellWidth * fCardInterval * width factor. For example, 200 * 0.85 *
				// 1.5 = 255, against 170 for a normal card.
				Vector2 v2CardScaleCoef = Vector2.zero;

				v2CardScaleCoef.x = cellWidth * fCardInterval * cardScaleTemp.x;
				v2CardScaleCoef.y = cellHeight * cardScaleTemp.y;

				// card slot 내의 cardScale 유지
				InvenItemSlot slot = child.GetComponent<InvenItemSlot>();

				if(slot != null)
				{
					// Each slot keeps its own step width.
					slot.m_CellWidth = v2CardScaleCoef.x;
				}

				// depth 의 경우 기존 값 참조, scale 이 커진 부분 간격 key 의 경우 posKey.x = 0 으로, 그 이전 간격 key 값은 장당 scale 의 0.5배 더함
				float depth = child.localPosition.z;
				
				// Only the Horizontal arrangement uses the accumulated startPt.
				child.localPosition = (arrangement == Arrangement.Horizontal) ?
					new Vector3(startPt.x, -cellHeight * y, depth) :
					new Vector3(cellWidth * y, -cellHeight * x, depth);

				startPt.x += v2CardScaleCoef.x;
				startPt.y += v2CardScaleCoef.y;
				
				if (++x >= maxPerLine && maxPerLine > 0)
				{
					x = 0;
					++y;
				}
				
			}
		}

		// Positions have changed, so the parent panel's scrollbars are refreshed.
		UIDraggablePanel drag = NGUITools.FindInParents<UIDraggablePanel>(gameObject);
		if (drag != null) drag.UpdateScrollbars(true);
	}
	
}
