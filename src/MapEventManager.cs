/*
 * Runs a fever gauge of five slots and one map-event mission at a time, and updates both every
 * frame from Update: the fever part first, then the mission part. The gauge has two modes. Before
 * fever mode starts, SetFeverPoint sets a fill percent, and FeverProcess shows it as filled slots
 * plus one tinted partial slot. StartFeverMode fills the gauge, which then drains each second
 * until EndFeverMode resets it. A mission is set up by CreateMapEvent, held waiting until
 * SetMissionWaiting(false), and shown by MakeMissionMainUI. Its end is handled through
 * MakeMissionReward, the result and reward windows, and a delayed zone clear armed by
 * DelayZoneClear. CreateFeverSystem must run before the gauge has any sprites or effect anchors to
 * work with.
 */
using UnityEngine;
using System;
using Mono.Data.Sqlite;

/// <summary>
/// Other code reaches this component through the static instance property, so one copy per scene is
/// expected.
/// </summary>
public class MapEventManager : MonoBehaviour {

	/// <summary>
	/// Sizes every per-slot array in CFeverSystem and bounds every slot loop, so the gauge count
	/// ranges from 0 to this value.
	/// </summary>
	private const int c_MaxFeverGaugeCount = 5;
	/// <summary>
	/// Seconds between fever drain steps in FeverProcess; the drain is scaled by elapsed time
	/// divided by this value.
	/// </summary>
	private const float c_fTimeInterval = 1.0f;

	//=============================================================================
	// 변수들 Public
	//=============================================================================
	public bool bMessageDebug = false;

	/// <summary>
	/// Parent searched by CreateFeverSystem for the children Fever_1..Fever_5 (sprites) and
	/// Fever_1_Eff..Fever_5_Eff (effect anchors).
	/// </summary>
	public GameObject FeverGauge;

	public GameObject m_MissionMainUI;
	public GameObject m_MissionResultUI;
	public GameObject m_UILinkedPanel;
	public GameObject m_UILinkedResPanel;

	/// <summary>
	/// Holds the Time.time value when DelayZoneClear armed a zone move, and is reset to 0 by
	/// CloseResultWindow; MapEventProcess measures the delay from it.
	/// </summary>
	private float m_CurMoveZoneTime;
	/// <summary>
	/// Number of seconds after DelayZoneClear before MapEventProcess calls CloseResultWindow on its
	/// own.
	/// </summary>
	public float m_MaxMoveZoneTime = 10f;

	/// <summary>
	/// Looping effect prefab; StartFeverMode places one copy on each slot anchor, and FeverProcess
	/// removes them one by one as the gauge drains.
	/// </summary>
	public GameObject FeverEffect = null;
	/// <summary>
	/// One-shot prefab placed by SetFeverPoint on the anchor of the next empty slot.
	/// </summary>
	public GameObject FeverPointEffect = null;
	/// <summary>
	/// Prefab placed in split-gauge mode on the slot that has just filled.
	/// </summary>
	public GameObject FeverGaugeEffect = null;
	/// <summary>
	/// Holds the object named Main Camera, found in CreateFeverSystem; MakeMissionMainUI passes it
	/// to SetLinkSound. It stays null if no such object exists.
	/// </summary>
	private GameObject LinkedFeverEffect = null;

	//=============================================================================
	// 기타 변수
	//=============================================================================
	private CFeverSystem m_FeverSystem = new CFeverSystem();
	private CMapEventCondition m_MapEventCondition = new CMapEventCondition();
	private CGameConditonInfo m_GameConditonInfo = new CGameConditonInfo();

	public int HitComboCount = 0;
	/// <summary>
	/// Set from outside; during the stage tutorial, MapEventProcess holds back the delayed zone
	/// clear until this is true and then sets it back to false.
	/// </summary>
	public bool m_GameStageTutorialEnd = false;

	/// <summary>
	/// Last HP percent sent to the UI; KeepHPProcess sends a new value only when it differs from
	/// this one.
	/// </summary>
	private float TestHPPercent = 0.0f;
	/// <summary>
	/// Time.time of the last timer update sent to the UI; it limits TimeAttackProcess to one UI
	/// update per second.
	/// </summary>
	private float TestTime = 0.0f;

	/// <summary>
	/// Colour the partial slot moves toward as it fills. Only r, g and b are used, because
	/// FeverProcess always sets the result's alpha to 1.
	/// </summary>
	private Color pFeverGradColor = new Color(253.0f/255.0f, 226.0f/255.0f, 0.0f, 0.0f);
	/// <summary>
	/// Scratch colour rebuilt each frame in split-gauge mode and given to the partial slot's
	/// sprite.
	/// </summary>
	private Color pFeverCurrColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);

	#region singleton
	private static MapEventManager s_instance = null;
	public static MapEventManager instance {
		get {
			// Unity's overloaded bool conversion also treats a destroyed instance as missing, so a
			// stale reference triggers a new search.
			if (!s_instance) {
				s_instance = FindObjectOfType(typeof(MapEventManager)) as MapEventManager;
				// When no instance exists in the scene, an error is logged and a new GameObject
				// with this component is created, so the getter does not return null.
				if (s_instance == null) {
					Debug.LogError("MapEventManager");
					GameObject obj = new GameObject("MapEventManager");
					s_instance = obj.AddComponent(typeof(MapEventManager)) as MapEventManager;
				}
			}
			return s_instance;
		}
	}
	#endregion

	/// <summary>
	/// Sets the stored combo count back to 0; GetComboCount reads from this store.
	/// </summary>
	public void InitGameConditonInfo() {
		if (m_GameConditonInfo != null) {
			m_GameConditonInfo.Init();
		}
	}

	//=============================================================================
	// 발키리 미터 시스템
	//=============================================================================
	public void CreateFeverSystem() {
		// Init first clears the fever counters and the sprite and effect references; the steps
		// below then fill the slot arrays again from FeverGauge.
		if (m_FeverSystem != null) {
			m_FeverSystem.Init();

			// GameObject.Find returns null when no active object has this name.
			LinkedFeverEffect = GameObject.Find("Main Camera");
			
			if (FeverGauge != null) {
				GameObject pObject = null;
				int nCount = 0;

				// Slots are packed in the order the children are found, and nCount only advances
				// on a hit. For example, if Fever_2 is missing, Fever_3 goes into index 1 and
				// index 4 stays null.
				pObject = Util.FindChildObjectFromParent(FeverGauge, "Fever_1");
				if (pObject != null) {
					if (nCount < c_MaxFeverGaugeCount) {
						// Stores whatever GetComponent returns, so a child with no UISprite leaves
						// a null slot that later loops skip.
						m_FeverSystem.FeverGaugeSprite[nCount] = pObject.GetComponent<UISprite>();
						nCount++;
					}
				}

				pObject = Util.FindChildObjectFromParent(FeverGauge, "Fever_2");
				if (pObject != null) {
					if (nCount < c_MaxFeverGaugeCount) {
						m_FeverSystem.FeverGaugeSprite[nCount] = pObject.GetComponent<UISprite>();
						nCount++;
					}
				}

				pObject = Util.FindChildObjectFromParent(FeverGauge, "Fever_3");
				if (pObject != null) {
					if (nCount < c_MaxFeverGaugeCount) {
						m_FeverSystem.FeverGaugeSprite[nCount] = pObject.GetComponent<UISprite>();
						nCount++;
					}
				}

				pObject = Util.FindChildObjectFromParent(FeverGauge, "Fever_4");
				if (pObject != null) {
					if (nCount < c_MaxFeverGaugeCount) {
						m_FeverSystem.FeverGaugeSprite[nCount] = pObject.GetComponent<UISprite>();
						nCount++;
					}
				}

				pObject = Util.FindChildObjectFromParent(FeverGauge, "Fever_5");
				if (pObject != null) {
					if (nCount < c_MaxFeverGaugeCount) {
						m_FeverSystem.FeverGaugeSprite[nCount] = pObject.GetComponent<UISprite>();
						nCount++;
					}
				}

				//---------------------------------

				int nLinkCount = 0;

				// Anchors are packed the same way as the sprites. SetFeverPoint, StartFeverMode
				// and FeverProcess all pick anchors by slot index from this array.
				pObject = Util.FindChildObjectFromParent(FeverGauge, "Fever_1_Eff");
				if (pObject != null) {
					if(nLinkCount < c_MaxFeverGaugeCount) {
						m_FeverSystem.FeverGaugeLinkEffect[nLinkCount] = pObject;
						nLinkCount++;
					}
				}
				
				pObject = Util.FindChildObjectFromParent(FeverGauge, "Fever_2_Eff");
				if (pObject != null) {
					if(nLinkCount < c_MaxFeverGaugeCount) {
						m_FeverSystem.FeverGaugeLinkEffect[nLinkCount] = pObject;
						nLinkCount++;
					}
				}

				pObject = Util.FindChildObjectFromParent(FeverGauge, "Fever_3_Eff");
				if (pObject != null) {
					if(nLinkCount < c_MaxFeverGaugeCount) {
						m_FeverSystem.FeverGaugeLinkEffect[nLinkCount] = pObject;
						nLinkCount++;
					}
				}

				pObject = Util.FindChildObjectFromParent(FeverGauge, "Fever_4_Eff");
				if (pObject != null) {
					if(nLinkCount < c_MaxFeverGaugeCount) {
						m_FeverSystem.FeverGaugeLinkEffect[nLinkCount] = pObject;
						nLinkCount++;
					}
				}

				pObject = Util.FindChildObjectFromParent(FeverGauge, "Fever_5_Eff");
				if (pObject != null) {
					if(nLinkCount < c_MaxFeverGaugeCount) {
						m_FeverSystem.FeverGaugeLinkEffect[nLinkCount] = pObject;
						nLinkCount++;
					}
				}
			}
		}
	}

	/// <summary>
	/// Takes effect only while fever mode is not running. The fill fraction is cur/max; for
	/// example, 30 of 100 gives 0.3, which FeverProcess shows as one full slot plus a tinted
	/// partial one. A max of 0 or less logs an error and keeps the previous percent.
	/// </summary>
	public void SetFeverPoint(int MaxFeverPoint, int CurFeverPoint, sbyte cFeverLevel) {
		if (m_FeverSystem != null) {
			if (!m_FeverSystem.bStartFeverSystem) {

				if (MaxFeverPoint > 0) {
					m_FeverSystem.CurFeverPoint = CurFeverPoint;
					m_FeverSystem.MaxFeverPoint = MaxFeverPoint;
					m_FeverSystem.fFeverPercent = (float)m_FeverSystem.CurFeverPoint / (float)m_FeverSystem.MaxFeverPoint;

					if (bMessageDebug)
						Util.DebugLog("C Fever P : " + m_FeverSystem.CurFeverPoint.ToString() + " M Fever P :" + m_FeverSystem.MaxFeverPoint.ToString() + " Percent : " + m_FeverSystem.fFeverPercent.ToString());
				} else {
					Debug.LogError("Max FeverPoint is Zero!!!!!");
				}

				//===================================================
				// 미터기 오른다!!!
				//===================================================
				int nGaugeCount = m_FeverSystem.nFeverGauge;

				// nFeverGauge is the slot count from the last FeverProcess run. With a count of 2,
				// for example, the point effect goes on anchor index 2, the first empty slot. With
				// all five slots full, no effect is made.
				if (nGaugeCount < c_MaxFeverGaugeCount) {
					if (m_FeverSystem.FeverPointEffect != null) {
						// Destroys any earlier point effect first, so at most one exists at a
						// time.
						GameObject.Destroy (m_FeverSystem.FeverPointEffect);
						m_FeverSystem.FeverPointEffect = null;
						m_FeverSystem.FeverPointEffectData = null;
					}

					if (FeverPointEffect != null && m_FeverSystem.FeverPointEffect == null) {
						m_FeverSystem.FeverPointEffect = GameObject.Instantiate(FeverPointEffect, Vector3.zero, Quaternion.identity) as GameObject;
						if (m_FeverSystem.FeverPointEffect != null) {
							GameObject pFeverGaugeLink = m_FeverSystem.FeverGaugeLinkEffect[nGaugeCount];
							if (pFeverGaugeLink != null) {
								m_FeverSystem.FeverPointEffect.transform.parent = pFeverGaugeLink.transform;
								m_FeverSystem.FeverPointEffect.transform.localPosition = Vector3.zero;
								m_FeverSystem.FeverPointEffect.transform.localScale = Vector3.one;
								m_FeverSystem.FeverPointEffect.transform.localRotation = Quaternion.identity;
							}

							// FeverProcess checks this component's bDeleteFlag to know when to
							// destroy the point effect.
							m_FeverSystem.FeverPointEffectData = m_FeverSystem.FeverPointEffect.GetComponent<EffectPackage>();
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Rejects a zero or negative max or rate. The fever value starts at nFeverMax and loses
	/// nFeverReduce per elapsed second, so 100 and 10 empty the gauge in about 10 seconds.
	/// </summary>
	public void StartFeverMode(int nFeverMax, int nFeverReduce) {
		if (nFeverMax <= 0 || nFeverReduce <= 0) {
			Debug.LogError("nFeverMax or nFeverReduce is Zero!!!!!");
			return;
		}

		if (m_FeverSystem != null) {

			if (bMessageDebug)
				Util.DebugLog("====================Start Fever Mode!==============================");

			m_FeverSystem.bStartFeverSystem = true;
			m_FeverSystem.nFeverMax = nFeverMax;
			m_FeverSystem.nFeverReduce = nFeverReduce;
			m_FeverSystem.fCurrentFever = (float)nFeverMax;
			m_FeverSystem.fFeverReduce = (float)nFeverReduce;
			// Starting time for the first drain step; without it the first step would use a stale
			// or zero time and take too much off.
			m_FeverSystem.fPrevFeverTime = Time.time;
			// Sets the percent to full right away, so the next FeverProcess shows five slots
			// before any drain.
			m_FeverSystem.fFeverPercent = 1.0f;

			// Adds one looping effect per slot and skips slots that already have one. If a slot
			// has no anchor, its effect stays unparented at the world origin.
			for (int i = 0; i < c_MaxFeverGaugeCount; ++i) {
				if (FeverEffect != null && m_FeverSystem.CreateFeverModeEffect[i] == null) {
					m_FeverSystem.CreateFeverModeEffect[i] = GameObject.Instantiate(FeverEffect, Vector3.zero, Quaternion.identity) as GameObject;
					if (m_FeverSystem.CreateFeverModeEffect[i] != null) {
						GameObject pFeverGaugeLink = m_FeverSystem.FeverGaugeLinkEffect[i];
						if (pFeverGaugeLink != null) {
							m_FeverSystem.CreateFeverModeEffect[i].transform.parent = pFeverGaugeLink.transform;
							m_FeverSystem.CreateFeverModeEffect[i].transform.localPosition = Vector3.zero;
							m_FeverSystem.CreateFeverModeEffect[i].transform.localScale = Vector3.one;
							m_FeverSystem.CreateFeverModeEffect[i].transform.localRotation = Quaternion.identity;
						}

						EffectPackage pPackage = m_FeverSystem.CreateFeverModeEffect[i].GetComponent<EffectPackage>();
						if (pPackage != null) {
							pPackage.UsingLoop = true;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Tears down fever mode in this order: looping slot effects, the gauge effect, sprite reset,
	/// sound, and then counters. The sprite and anchor references stay in place, so the gauge can
	/// be used again without calling CreateFeverSystem.
	/// </summary>
	public void EndFeverMode() {
		if (m_FeverSystem != null) {

			//===========================================
			// Effect Delete!
			//===========================================
			for (int i = 0; i < c_MaxFeverGaugeCount; ++i) {
				if (m_FeverSystem.CreateFeverModeEffect[i] != null) {
					GameObject.Destroy (m_FeverSystem.CreateFeverModeEffect[i]);
					m_FeverSystem.CreateFeverModeEffect[i] = null;
				}
			}

			if (m_FeverSystem.CreateFeverGaugeEffect != null) {
				GameObject.Destroy (m_FeverSystem.CreateFeverGaugeEffect);
				m_FeverSystem.CreateFeverGaugeEffect = null;
				m_FeverSystem.FeverGaugeEffectData = null;
			}

			//===========================================
			// Fever Gauge Reset!!! 
			// ( EndFeverMode! )
			//===========================================

			for (int i = 0; i < c_MaxFeverGaugeCount; ++i) {
				if (m_FeverSystem.FeverGaugeSprite[i] != null) {
					// Sets every sprite to the "Feber_D" look in plain white; MakePixelPerfect
					// then resizes each widget to its sprite's native size.
					m_FeverSystem.FeverGaugeSprite[i].spriteName = "Feber_D";
					m_FeverSystem.FeverGaugeSprite[i].color = new Color(1f,1f,1f,1f);
					m_FeverSystem.FeverGaugeSprite[i].MakePixelPerfect();
				}
			}

			//===========================================
			// Sound Delete!
			//===========================================
			EffectProcessManager.instance.DeleteSound(m_FeverSystem.nFverModeSoundID);

			// Zeroes the counters and sets bStartFeverSystem to false, so FeverProcess goes back
			// to split-gauge display on the next frame.
			m_FeverSystem.ResetFeverMode();

			if (bMessageDebug)
				Util.DebugLog("====================End Fever Mode!==============================");
		}
	}

	/// <summary>
	/// Called once per frame from Update. It drains fever while fever mode runs, turns the percent
	/// into a slot count for the current mode, removes effects that have finished, and redraws the
	/// five sprites.
	/// </summary>
	private void FeverProcess() {
		if (m_FeverSystem != null) {
			if (m_FeverSystem.bStartFeverSystem) {
				if (m_FeverSystem.fCurrentFever > 0) {
					// The drain scales with elapsed time. With a rate of 10 and 1.5 s since the
					// last step, for example, 15 is subtracted. Steps happen only once at least
					// one interval has passed.
					float t = Time.time - m_FeverSystem.fPrevFeverTime;
					if (t >= c_fTimeInterval ) {
						float fDelt = (float)(t / c_fTimeInterval);
						m_FeverSystem.fPrevFeverTime = Time.time;
						m_FeverSystem.fCurrentFever -= fDelt * m_FeverSystem.fFeverReduce;
						// Clamps at zero so the percent cannot go negative and the count check
						// below reaches its zero branch.
						if (m_FeverSystem.fCurrentFever <= 0.0f)
							m_FeverSystem.fCurrentFever = 0.0f;
						// StartFeverMode guarantees that nFeverMax is positive, so this division
						// is defined.
						m_FeverSystem.fFeverPercent = (float)(m_FeverSystem.fCurrentFever / m_FeverSystem.nFeverMax);
						if(bMessageDebug)
							Util.DebugLog("Fever Time : " + m_FeverSystem.fCurrentFever.ToString()+"("+ m_FeverSystem.fFeverPercent.ToString()+")-"+m_FeverSystem.nFeverGauge.ToString());
					}
				}
			}

			//===========================================
			// Fever Gauge Level Check!
			//===========================================
			if (m_FeverSystem.bStartFeverSystem) {
				// 풀 게이지 모드
				float fFeverPercent = m_FeverSystem.fFeverPercent * 100;
				// In fever mode, any percent above zero counts as at least one slot. For example,
				// 10% gives 1, 65% gives 4 and 80% or more gives 5.
				if(fFeverPercent == 0) {
					m_FeverSystem.nFeverGauge = 0;
				}else if (fFeverPercent > 0 && fFeverPercent < 20) {
					m_FeverSystem.nFeverGauge = 1;
				}else if(fFeverPercent >= 20 && fFeverPercent < 40) {
					m_FeverSystem.nFeverGauge = 2;
				}else if(fFeverPercent >= 40 && fFeverPercent < 60) {
					m_FeverSystem.nFeverGauge = 3;
				}else if(fFeverPercent >= 60 && fFeverPercent < 80) {
					m_FeverSystem.nFeverGauge = 4;
				}else if(fFeverPercent >= 80) {
					// Only the full-gauge case moves the previous count up, so the block below
					// sees the drop from 5 and every later drop.
					m_FeverSystem.nFeverGauge = 5;
					m_FeverSystem.nPrevFeverGauge = m_FeverSystem.nFeverGauge;
				}

				// When the drain crosses into a lower band, the looping effect on the slot just
				// emptied (index prev-1) is destroyed. For example, going from 5 to 4 removes the
				// effect at index 4.
				if(m_FeverSystem.nFeverGauge < m_FeverSystem.nPrevFeverGauge) {
					// 게이지 감소!!!
					int nFeverEffIndex = m_FeverSystem.nPrevFeverGauge-1;
					if(nFeverEffIndex >= 0 && nFeverEffIndex < 5 &&
					   m_FeverSystem.CreateFeverModeEffect[nFeverEffIndex] != null) {
						GameObject.Destroy (m_FeverSystem.CreateFeverModeEffect[nFeverEffIndex]);
						m_FeverSystem.CreateFeverModeEffect[nFeverEffIndex] = null;
					}

					m_FeverSystem.nPrevFeverGauge = m_FeverSystem.nFeverGauge;
				}
				
			}else {
				// 분할 게이지 모드
				float fFeverPercent = m_FeverSystem.fFeverPercent*100;
				// In split-gauge mode the count is the number of whole 20% bands, capped at 5. For
				// example, a percent of 0.47 gives 47, and 47/20 gives 2.
				m_FeverSystem.nFeverGauge = (int)(fFeverPercent/20);
				if(m_FeverSystem.nFeverGauge > 5) {
					m_FeverSystem.nFeverGauge = 5;
				}

				// Fraction of the way through the current band. With 47% and 2 slots, (47-40)/20 =
				// 0.35, so each channel moves 35% from white toward pFeverGradColor.
				float fColorPercent = (fFeverPercent-((float)(m_FeverSystem.nFeverGauge*20)))/20.0f;
				pFeverCurrColor.r = 1.0f+(pFeverGradColor.r-1.0f)*fColorPercent;
				pFeverCurrColor.g = 1.0f+(pFeverGradColor.g-1.0f)*fColorPercent;
				pFeverCurrColor.b = 1.0f+(pFeverGradColor.b-1.0f)*fColorPercent;
				pFeverCurrColor.a = 1.0f;

				// The gauge effect is placed only when the count rises. For example, going from 2
				// to 3 puts it on anchor index 2, the slot that has just filled.
				if(m_FeverSystem.nFeverGauge > m_FeverSystem.nPrevFeverGauge) {
					// 게이지가 오르면 Effect를 연결...
					if(FeverGaugeEffect != null) {
						m_FeverSystem.CreateFeverGaugeEffect = GameObject.Instantiate(FeverGaugeEffect, Vector3.zero, Quaternion.identity) as GameObject;
						if(m_FeverSystem.CreateFeverGaugeEffect != null) {
							m_FeverSystem.FeverGaugeEffectData = m_FeverSystem.CreateFeverGaugeEffect.GetComponent<EffectPackage>();

							int nIndex = m_FeverSystem.nFeverGauge-1;
							if(0 <= nIndex && 5 >= nIndex) {
								GameObject pFeverGaugeLink = m_FeverSystem.FeverGaugeLinkEffect[nIndex];
								if (pFeverGaugeLink != null) {
									m_FeverSystem.CreateFeverGaugeEffect.transform.parent = pFeverGaugeLink.transform;
									m_FeverSystem.CreateFeverGaugeEffect.transform.localPosition = Vector3.zero;
									m_FeverSystem.CreateFeverGaugeEffect.transform.localScale = Vector3.one;
									m_FeverSystem.CreateFeverGaugeEffect.transform.localRotation = Quaternion.identity;
								}
							}

						}
					}

					// Here the previous count only follows the count upward; it is set back to 0
					// by ResetFeverMode.
					m_FeverSystem.nPrevFeverGauge = m_FeverSystem.nFeverGauge;
				}

			}

			// Effects report that they are done through bDeleteFlag; this check then destroys the
			// object and drops both references.
			if (m_FeverSystem.FeverGaugeEffectData != null) {
				if (m_FeverSystem.FeverGaugeEffectData.bDeleteFlag) {
					GameObject.Destroy (m_FeverSystem.CreateFeverGaugeEffect);
					m_FeverSystem.CreateFeverGaugeEffect = null;
					m_FeverSystem.FeverGaugeEffectData = null;
				}
			}

			if (m_FeverSystem.FeverPointEffectData != null) {
				if (m_FeverSystem.FeverPointEffectData.bDeleteFlag) {
					GameObject.Destroy (m_FeverSystem.FeverPointEffect);
					m_FeverSystem.FeverPointEffect = null;
					m_FeverSystem.FeverPointEffectData = null;
				}
			}

			// Redraws the sprites from the slot count. For example, with a count of 2, slots 0 and
			// 1 get "Feber_N", slot 2 gets "Feber_D" with the blend colour (outside fever mode) or
			// white (in fever mode), and slots 3 and 4 get plain "Feber_D".
			for (int i = 0; i < c_MaxFeverGaugeCount; ++i) {
				if (m_FeverSystem.FeverGaugeSprite[i] != null) {
					if(i < m_FeverSystem.nFeverGauge) {
						m_FeverSystem.FeverGaugeSprite[i].spriteName = "Feber_N";
						m_FeverSystem.FeverGaugeSprite[i].color = new Color(1f,1f,1f,1f);
					}else if(i == m_FeverSystem.nFeverGauge) {
						m_FeverSystem.FeverGaugeSprite[i].spriteName = "Feber_D";
						if(m_FeverSystem.bStartFeverSystem == true) {
							m_FeverSystem.FeverGaugeSprite[i].color = new Color(1f,1f,1f,1f);
						}else {
							m_FeverSystem.FeverGaugeSprite[i].color = pFeverCurrColor;
						}
					}else {
						m_FeverSystem.FeverGaugeSprite[i].spriteName = "Feber_D";
						m_FeverSystem.FeverGaugeSprite[i].color = new Color(1f,1f,1f,1f);
					}
					m_FeverSystem.FeverGaugeSprite[i].MakePixelPerfect();
				}
			}
		}
	}

	//=============================================================================
	// 미션(특수미션)
	//=============================================================================
	public enum eMissionClearResult {
		/// <summary>
		/// Numbering starts at 1, so the default value 0 has no name; fields of this type are set
		/// to None explicitly.
		/// </summary>
		None = 1,
		Completed,
		Failed,
	};

	/// <summary>
	/// Sets up a mission. It destroys the previous main and result windows, empties the linked
	/// panel, resets the condition and loads the template. An unknown mission type resets the
	/// condition again and returns, leaving no mission active. Any known type leaves the mission
	/// waiting.
	/// </summary>
	public void CreateMapEvent(int nMissionTemplateID) {
		if (m_MapEventCondition != null) {
			//==================================================
			// 이벤트 메인창 삭제
			//==================================================
			if (m_MapEventCondition.pMissionMainUI != null) {
				GameObject.Destroy (m_MapEventCondition.pMissionMainUI);
				m_MapEventCondition.pMissionMainUI = null;
			}

			//==================================================
			// 이벤트 결과창 삭제
			//==================================================
			if (m_MapEventCondition.pMissionResultUI != null) {
				GameObject.Destroy (m_MapEventCondition.pMissionResultUI);
				m_MapEventCondition.pMissionResultUI = null;
			}

			//==================================================
			// UI 링크 창의 모든 자식 제거
			//==================================================
			if (m_UILinkedPanel != null) {
				// Runs from the last child to the first so that removing a child does not shift
				// the children still to be visited. Unparenting first takes the child off the
				// panel at once, because Destroy only takes effect at the end of the frame.
				for (int i = m_UILinkedPanel.transform.GetChildCount() - 1; i >= 0; --i) {
					Transform pUILinkedChild = m_UILinkedPanel.transform.GetChild(i);
					if (pUILinkedChild != null) {
						GameObject pChildObject = pUILinkedChild.gameObject;
						if (pChildObject != null) {
							pUILinkedChild.parent = null;
							GameObject.Destroy(pChildObject);
							pChildObject = null;
						}
					}
				}
			}

			m_MapEventCondition.Init ();
		}

		if (bMessageDebug)
			Util.DebugLog("Map Event Mission ID: "+nMissionTemplateID.ToString());

		//==================================================
		// 템플릿 가져오기
		//==================================================
		MapEvent_MissionData pGetTemplate = MapEvent_MissionDataManager.instance.GetTemplateData (nMissionTemplateID);
		// A missing template leaves the condition already reset, with Type NONE, so no mission
		// runs.
		if (pGetTemplate == null) {
			return;
		}

		if(bMessageDebug)
			Util.DebugLog("Map Event Mission : " + pGetTemplate.text_MissionTitle);

		//==================================================
		// 맵 이벤트 조건 설명 메인창 만들기
		//==================================================
		m_MapEventCondition.Template = pGetTemplate;
		// The template's type field is cast straight to the mission enum; values that match none
		// of the six handled types end up in the else branch below.
		m_MapEventCondition.Type = (MAP_EVENT_MISSION) m_MapEventCondition.Template.short_MapEnvetType;

		if (m_MapEventCondition.Type == MAP_EVENT_MISSION.TIME_ATTACK) {
			m_MapEventCondition.fTimeAttackCurTime 		= 0.0f;
			// Limit in seconds, because TimeAttackProcess adds Time.deltaTime to the current time.
			m_MapEventCondition.fTimeAttackMaxTime 		= (float) m_MapEventCondition.Template.int_LimitTime;
		} else if (m_MapEventCondition.Type == MAP_EVENT_MISSION.KEEP_HP) {
			// HP percent threshold. KeepHPProcess compares against it using the comparison chosen
			// by the template's int_MissionValue_02.
			m_MapEventCondition.fMaxHPPercent 			= (float) m_MapEventCondition.Template.int_MissionValue_01;
			m_MapEventCondition.nCurHP					= 0;
			m_MapEventCondition.nMaxHP					= 0;
			m_MapEventCondition.fCurHPPercent			= 0.0f;
		} else if (m_MapEventCondition.Type == MAP_EVENT_MISSION.NO_SKILL) {
			m_MapEventCondition.bUseSkill				= false;
		} else if (m_MapEventCondition.Type == MAP_EVENT_MISSION.NO_AVOID) {
			m_MapEventCondition.bUseAvoid				= false;
		} else if (m_MapEventCondition.Type == MAP_EVENT_MISSION.NO_ATTACKED) {
			m_MapEventCondition.nMaxHitCount			= m_MapEventCondition.Template.int_MissionValue_01;
			m_MapEventCondition.nCurHitCount			= 0;
		} else if (m_MapEventCondition.Type == MAP_EVENT_MISSION.COMBO) {
			m_MapEventCondition.nMaxComboCount			= m_MapEventCondition.Template.int_MissionValue_01;
			m_MapEventCondition.nCurComboCount			= 0;
		} else {
			m_MapEventCondition.Init();
			return;
		}

		//==============================================
		// Mission을 대기 시킨다!
		//==============================================
		SetMissionWaiting(true);
	}

	/// <summary>
	/// Returns the zone waiting for a delayed clear, -1 when there is none, or -1 when no condition
	/// object exists.
	/// </summary>
	public int GetMoveZone() {

		if (m_MapEventCondition != null) {
			return m_MapEventCondition.NextZoneID;
		}

		return -1;
	}

	public void SetIsResultView(bool bIsResultView) {
		if (m_MapEventCondition != null) {
			m_MapEventCondition.m_bIsResultView = bIsResultView;
		}
	}

	/// <summary>
	/// Sends the zone-clear notice for the waiting zone, then clears the zone and the delay timer.
	/// The clear result goes back to None even when no zone was waiting.
	/// </summary>
	public void CloseResultWindow() {
		if (m_MapEventCondition != null) {
			if (m_MapEventCondition.NextZoneID != -1) {
				MessageGenerator.instance.NtcZoneClear(m_MapEventCondition.NextZoneID);
				m_MapEventCondition.NextZoneID = -1;
				m_CurMoveZoneTime = 0.0f;
			}
			m_MapEventCondition.m_MissionClearResult = eMissionClearResult.None;
			Util.DebugLog ("Active Portal!!!");
		}
	}

	/// <summary>
	/// Sets the flag that makes the next MapEventProcess pass close the result window at once
	/// instead of waiting for m_MaxMoveZoneTime.
	/// </summary>
	public void SetIgnoreDelayMoveZone(bool IgnoreDelay) {
		if (m_MapEventCondition != null) {
			m_MapEventCondition.bIgnoreDelayMoveZone = true;
		}
	}

	public eMissionClearResult GetMissionClearResult() {
		if (m_MapEventCondition != null) {
			return m_MapEventCondition.m_MissionClearResult;
		}

		return eMissionClearResult.None;
	}

	/// <summary>
	/// Arms the delayed zone clear. MapEventProcess acts only on IDs greater than 0, so an ID of 0
	/// or below is stored but never closed automatically.
	/// </summary>
	public void DelayZoneClear(int ZoneID) {
		if (m_MapEventCondition != null) {
			m_MapEventCondition.NextZoneID = ZoneID;
		}

		m_CurMoveZoneTime = (float)Time.time;
	}

	//==============================================
	// Mission Clear!!!
	//==============================================
	public void SetMissionResult(bool Result) {

		// Records Completed or Failed and sends the result to the main window if one exists.
		if (m_MapEventCondition != null) {
			if (Result) {
				m_MapEventCondition.m_MissionClearResult = eMissionClearResult.Completed;
			} else {
				m_MapEventCondition.m_MissionClearResult = eMissionClearResult.Failed;
			}
			
			if(m_MapEventCondition.scrMapEventMainUI != null) {
				m_MapEventCondition.scrMapEventMainUI.SetMissionResult(Result);
			}
		}
	}

	//==============================================
	// 미션 보상 만들기( 보상 창 만들기전에 보상을 만든다는 기준으로 ... )
	//==============================================
	public void MakeMissionReward(int Gold, int Point, int ItemID, int StatusID) {
		// Only the first positive value among Gold, Point and StatusID is used. For example, Gold
		// 500 with Point 20 describes only the gold. MakeRewardWindow later shows the text and
		// colour stored here.
		if (m_MapEventCondition != null) {
			if (Gold > 0) {
				// Message template 123003 supplies the label placed after the gold amount.
				MessageStringData pMSD = MessageStringManager.instance.FindMessageTemplate(123003);
				if(pMSD == null) {
					Debug.LogError("Message String Data is null : ID ==> "+123003);
				}
				// If the message template is not found, an error is logged and the amount is
				// shown without its label.
				m_MapEventCondition.RewardDescription = Gold.ToString() + " " + (pMSD != null ? pMSD.text_String : string.Empty);
				m_MapEventCondition.RewardColor.r = 252.0f/255.0f;
				m_MapEventCondition.RewardColor.g = 191.0f/255.0f;
				m_MapEventCondition.RewardColor.b = 16.0f/255.0f;
				m_MapEventCondition.RewardColor.a = 1.0f;
			} else if (Point > 0) {
				// Shows the number inside quotes; for example, 20 becomes Point +"20".
				m_MapEventCondition.RewardDescription = "Point +\"" + Point.ToString() + "\"";
				m_MapEventCondition.RewardColor.r = 78.0f/255.0f;
				m_MapEventCondition.RewardColor.g = 155.0f/255.0f;
				m_MapEventCondition.RewardColor.b = 215.0f/255.0f;
				m_MapEventCondition.RewardColor.a = 1.0f;
			} else if (StatusID > 0) {
				Status_BaseData pBaseData = Status_BaseDataManager.instance.GetTemplateData(StatusID);
				if (pBaseData == null) {
					// An unknown status template returns early and keeps whatever reward text and
					// colour were there before.
					return;
				}

				m_MapEventCondition.RewardDescription = pBaseData.text_StatusDescription;
				m_MapEventCondition.RewardColor.r = 87.0f/255.0f;
				m_MapEventCondition.RewardColor.g = 205.0f/255.0f;
				m_MapEventCondition.RewardColor.b = 41.0f/255.0f;
				m_MapEventCondition.RewardColor.a = 1.0f;
			} else {
				// A fixed fallback text; the colour is not changed here.
				m_MapEventCondition.RewardDescription = "없음";
			}
		}
	}

	//==============================================
	// 미션 결과 창 만들기 ( 지금 클리어 하기)
	//==============================================
	public void MakeMissionResult(int Gold, int Point, int ItemID, int StatusID) {

			// Replaces any existing result window with a new copy of the prefab and gives it the
			// status, gold and point values. Nothing happens when the prefab is null.
			if (m_MissionResultUI != null) {
				if (m_MapEventCondition.pMissionResultUI != null) {
					GameObject.Destroy (m_MapEventCondition.pMissionResultUI);
					m_MapEventCondition.pMissionResultUI = null;
				}
				
				m_MapEventCondition.pMissionResultUI = GameObject.Instantiate(m_MissionResultUI, Vector3.zero, Quaternion.identity) as GameObject;
				if(m_UILinkedResPanel != null) {
					// Without m_UILinkedResPanel the window stays unparented at the world origin.
					m_MapEventCondition.pMissionResultUI.transform.parent = m_UILinkedResPanel.transform;
					m_MapEventCondition.pMissionResultUI.transform.localPosition 	= Vector3.zero;
					m_MapEventCondition.pMissionResultUI.transform.localScale 		= Vector3.one;
					m_MapEventCondition.pMissionResultUI.transform.localRotation 	= Quaternion.identity;
				}
				
				m_MapEventCondition.scrMissionResultUI = m_MapEventCondition.pMissionResultUI.GetComponent<MissionResultUI>();
				
				if (m_MapEventCondition.scrMissionResultUI != null) {
					m_MapEventCondition.scrMissionResultUI.SetBufMessage(StatusID);
					m_MapEventCondition.scrMissionResultUI.SetGoldMessage(Gold);
					m_MapEventCondition.scrMissionResultUI.SetPointMessage(Point);
				}
			}
	}

	/// <summary>
	/// Builds a new main window and shows the reward stored by MakeMissionReward. MapEventProcess
	/// calls it when m_bIsResultView is set. If the prefab is null, the reward goes to any main
	/// window that already exists.
	/// </summary>
	public void MakeRewardWindow() {

		if (m_MissionMainUI != null) {
			if (m_MapEventCondition.pMissionMainUI != null) {
				GameObject.Destroy (m_MapEventCondition.pMissionMainUI);
				m_MapEventCondition.pMissionMainUI = null;
			}

			m_MapEventCondition.pMissionMainUI = GameObject.Instantiate(m_MissionMainUI, Vector3.zero, Quaternion.identity) as GameObject;
			if(m_UILinkedPanel != null) {
				m_MapEventCondition.pMissionMainUI.transform.parent = m_UILinkedPanel.transform;
				m_MapEventCondition.pMissionMainUI.transform.localPosition 	= Vector3.zero;
				m_MapEventCondition.pMissionMainUI.transform.localScale 	= Vector3.one;
				m_MapEventCondition.pMissionMainUI.transform.localRotation 	= Quaternion.identity;
			}
			
			m_MapEventCondition.scrMapEventMainUI = m_MapEventCondition.pMissionMainUI.GetComponent<MapEventMainUI>();
		}
		
		
		if (m_MapEventCondition.scrMapEventMainUI != null) {
			m_MapEventCondition.scrMapEventMainUI.SetMissionReward(m_MapEventCondition.RewardDescription, m_MapEventCondition.RewardColor);
		}
	}



	//==============================================
	// 미션 메인 창 만들기!!!
	//==============================================
	public void MakeMissionMainUI() {
		// With no mission set up, no window is built.
		if(m_MapEventCondition.Type == MAP_EVENT_MISSION.NONE) {
			return;
		}

		//==================================================
		// Map Event Mission Window Make!!!
		//==================================================
		if (m_MissionMainUI != null) {
			if (m_MapEventCondition.pMissionMainUI != null) {
				GameObject.Destroy (m_MapEventCondition.pMissionMainUI);
				m_MapEventCondition.pMissionMainUI = null;
			}
			
			//==========================
			// UI Make
			//==========================
			m_MapEventCondition.pMissionMainUI = GameObject.Instantiate(m_MissionMainUI, Vector3.zero, Quaternion.identity) as GameObject;
			if(m_UILinkedPanel != null) {
				m_MapEventCondition.pMissionMainUI.transform.parent = m_UILinkedPanel.transform;
				m_MapEventCondition.pMissionMainUI.transform.localPosition 	= Vector3.zero;
				m_MapEventCondition.pMissionMainUI.transform.localScale 	= Vector3.one;
				m_MapEventCondition.pMissionMainUI.transform.localRotation 	= Quaternion.identity;
			}
			
			m_MapEventCondition.scrMapEventMainUI = m_MapEventCondition.pMissionMainUI.GetComponent<MapEventMainUI>();
		}
		
		
		if (m_MapEventCondition.scrMapEventMainUI != null) {
			
			// Marks the window before its content is filled; SetLinkSound receives the camera
			// object found in CreateFeverSystem.
			m_MapEventCondition.scrMapEventMainUI.m_bRewardWindow = true;
			m_MapEventCondition.scrMapEventMainUI.SetLinkSound(LinkedFeverEffect);

			if (m_MapEventCondition.Type == MAP_EVENT_MISSION.TIME_ATTACK) {
				// Splits the remaining time into minutes and seconds; for example, 125 s gives 2
				// minutes and 5 seconds.
				float fTime 					= m_MapEventCondition.fTimeAttackMaxTime-m_MapEventCondition.fTimeAttackCurTime;
				m_MapEventCondition.nTimeAttackMinute 	= (int)(fTime/60);
				m_MapEventCondition.nTimeAttackSecond 	= (int)(fTime-((float)m_MapEventCondition.nTimeAttackMinute*60));
				
				m_MapEventCondition.scrMapEventMainUI.SetTimeAttackMTitleUI(m_MapEventCondition.Template.text_MissionTitle);
				m_MapEventCondition.scrMapEventMainUI.SetTimeAttackMTimeUI(m_MapEventCondition.nTimeAttackMinute, m_MapEventCondition.nTimeAttackSecond);
				
			} else if (m_MapEventCondition.Type == MAP_EVENT_MISSION.KEEP_HP) {
				
				m_MapEventCondition.scrMapEventMainUI.SetKeepHPMTitleUI(m_MapEventCondition.Template.text_MissionTitle, (int)m_MapEventCondition.fMaxHPPercent);
				// The HP display starts at 100%; KeepHPProcess replaces it once the player's real
				// HP is read.
				m_MapEventCondition.scrMapEventMainUI.SetKeepHPPercentUI(100.0f);
				
			} else if (m_MapEventCondition.Type == MAP_EVENT_MISSION.NO_SKILL) {

				m_MapEventCondition.scrMapEventMainUI.SetNoSkillTitleUI(m_MapEventCondition.Template.text_MissionTitle);

			} else if (m_MapEventCondition.Type == MAP_EVENT_MISSION.NO_AVOID) {

				m_MapEventCondition.scrMapEventMainUI.SetNoAvoidTitleUI(m_MapEventCondition.Template.text_MissionTitle);

			} else if (m_MapEventCondition.Type == MAP_EVENT_MISSION.NO_ATTACKED) {
				
				m_MapEventCondition.scrMapEventMainUI.SetHitCountTitleUI(m_MapEventCondition.Template.text_MissionTitle, m_MapEventCondition.nMaxHitCount);
				m_MapEventCondition.scrMapEventMainUI.SetHitCountPercentUI(0);
				
			} else if (m_MapEventCondition.Type == MAP_EVENT_MISSION.COMBO) {
				
				m_MapEventCondition.scrMapEventMainUI.SetComboCountTitleUI(m_MapEventCondition.Template.text_MissionTitle, m_MapEventCondition.nMaxComboCount);
				m_MapEventCondition.scrMapEventMainUI.SetComboCountPercentUI(0);

			} else {
				return;
			}

			// Runs only for the six known mission types, because the else branch above returns
			// first.
			m_MapEventCondition.scrMapEventMainUI.SetMissionUI(m_MapEventCondition.Type);
		}
	}

	public void SetUseSkill(bool bUseSkill) {
		if (m_MapEventCondition != null) {
			m_MapEventCondition.bUseSkill = bUseSkill;
		}
	}

	public void SetUseAvoid(bool bUseAvoid) {
		if (m_MapEventCondition != null) {
			m_MapEventCondition.bUseAvoid = bUseAvoid;
		}
	}


	public void ReleaseMapEventMission() {
		if (m_MapEventCondition != null) {
			m_MapEventCondition.Init();
		}
	}

	public void SetMissionWaiting(bool bWaiting) {
		if (m_MapEventCondition != null) {
			m_MapEventCondition.bMissionWaiting = bWaiting;
		}
	}

	public void SetCurrentTime(float fTime) {
		if (m_MapEventCondition != null) {
			m_MapEventCondition.fTimeAttackCurTime = fTime;
		}
	}

	public void SetHitCount(int HitCount) {
		if (m_MapEventCondition != null) {
			// Stores the count and updates the hit display whenever a main window exists.
			m_MapEventCondition.nCurHitCount = HitCount;
			
			if (m_MapEventCondition.scrMapEventMainUI != null) {
				m_MapEventCondition.scrMapEventMainUI.SetHitCountPercentUI( m_MapEventCondition.nCurHitCount );
			}
		}
	}

	public void AddHitCount() {
		if (m_MapEventCondition != null) {
			// Goes through SetHitCount so the UI is updated along with the counter.
			SetHitCount(m_MapEventCondition.nCurHitCount+1);
		}
	}

	/// <summary>
	/// Called each frame after FeverProcess. It runs the active mission's check when the mission is
	/// not waiting, builds the reward window on request, and handles the delayed zone clear.
	/// </summary>
	private void MapEventProcess() {
		
		if (m_MapEventCondition != null) {

			//============================
			// 미션
			//============================
			if (m_MapEventCondition.Type != MAP_EVENT_MISSION.NONE && m_MapEventCondition.bMissionWaiting == false) {

				if (m_MapEventCondition.Type == MAP_EVENT_MISSION.TIME_ATTACK) {
					TimeAttackProcess();
				} else if (m_MapEventCondition.Type == MAP_EVENT_MISSION.KEEP_HP) {
					KeepHPProcess();
				} else if (m_MapEventCondition.Type == MAP_EVENT_MISSION.NO_SKILL) {
					NoSkillProcess();
				} else if (m_MapEventCondition.Type == MAP_EVENT_MISSION.NO_AVOID) {
					NoAvoidProcess();
				} else if (m_MapEventCondition.Type == MAP_EVENT_MISSION.NO_ATTACKED) {
					NoAttackProcess();
				} else if (m_MapEventCondition.Type == MAP_EVENT_MISSION.COMBO) {
					ComboProcess();
				}
			}

			//============================
			// 미션 보상 창 만들기
			//============================
			if (m_MapEventCondition.m_bIsResultView) {
				// The flag is cleared before the window is built, so each request builds one
				// window.
				m_MapEventCondition.m_bIsResultView = false;
				MakeRewardWindow();
			}

			// During the stage tutorial, the zone-clear delay is held until m_GameStageTutorialEnd
			// becomes true; that flag is used once and then set back to false.
			bool bDelayAllow = true;
			if(GameTutorialManager.ActiveSingleton())
			{
				if(GameTutorialManager.instance.GetCurrentTutorialMode() == GameTutorialManager.eGameTutorialMode.eGameTutorialMode_StageTutorial) {
					if(!m_GameStageTutorialEnd) {
						bDelayAllow = false;
					}else {
						bDelayAllow = true;
						m_GameStageTutorialEnd = false;
					}
				}
			}

			//============================
			// 미션 성공 딜레이 처리
			//============================
			if (bDelayAllow && m_MapEventCondition.NextZoneID > 0) {
				// The ignore-delay flag is also used once, so it skips only one delay.
				if (m_MapEventCondition.bIgnoreDelayMoveZone) {
					m_MapEventCondition.bIgnoreDelayMoveZone = false;
					CloseResultWindow();
				}else if (Time.time - m_CurMoveZoneTime > m_MaxMoveZoneTime) {
					CloseResultWindow ();
				}
			}
		}
	}



	/// <summary>
	/// Adds frame time until the current time passes the limit, then sets the display values to
	/// zero. The UI gets a new remaining time at most once per second.
	/// </summary>
	private void TimeAttackProcess() {
		if (m_MapEventCondition.fTimeAttackCurTime <= m_MapEventCondition.fTimeAttackMaxTime) {
			m_MapEventCondition.fTimeAttackCurTime += Time.deltaTime;
			float fTime = m_MapEventCondition.fTimeAttackMaxTime-m_MapEventCondition.fTimeAttackCurTime;
			m_MapEventCondition.nTimeAttackMinute = (int)(fTime/60);
			m_MapEventCondition.nTimeAttackSecond = (int)(fTime-((float)m_MapEventCondition.nTimeAttackMinute*60));

			//===============================================
			// 성능 향상을 위해서 먼저 보낸 후 찍기로 변경
			//===============================================
			if(Time.time-TestTime >= 1.0f) {
				m_MapEventCondition.scrMapEventMainUI.SetTimeAttackMTimeUI(m_MapEventCondition.nTimeAttackMinute, m_MapEventCondition.nTimeAttackSecond);
				TestTime = Time.time;
			}

		}else {
			m_MapEventCondition.nTimeAttackMinute = 0;
			m_MapEventCondition.nTimeAttackSecond = 0;
		}
	}

	private void KeepHPProcess() {
		// Reads the player's HP each frame; the percent is updated only when max HP is positive.
		// For example, 300 of 400 gives 75.
		if (ObjectMgr.instance.m_MyCharObjectInfo != null && ObjectMgr.instance.m_MyCharObjectInfo.runtimeObjectData != null) {
			m_MapEventCondition.nMaxHP 			= ObjectMgr.instance.m_MyCharObjectInfo.runtimeObjectData.tObject.maxHP;
			m_MapEventCondition.nCurHP 			= ObjectMgr.instance.m_MyCharObjectInfo.runtimeObjectData.tObject.hp;
			
			if (m_MapEventCondition.nMaxHP > 0) {
				m_MapEventCondition.fCurHPPercent 	= (float)((float)m_MapEventCondition.nCurHP/(float)m_MapEventCondition.nMaxHP)*100.0f;
			}

			//===============================================
			// 성능 향상을 위해서 먼저 보낸 후 찍기로 변경
			//===============================================
			if (TestHPPercent != m_MapEventCondition.fCurHPPercent) {
				if(bMessageDebug)
					Util.DebugLog("Remaind HP : " + m_MapEventCondition.fCurHPPercent.ToString() + "%%");
				// Remembers the value just sent so the UI call does not repeat until HP changes.
				TestHPPercent = m_MapEventCondition.fCurHPPercent;

				m_MapEventCondition.scrMapEventMainUI.SetKeepHPPercentUI(m_MapEventCondition.fCurHPPercent);
			}
		}

		
		// The template's int_MissionValue_02 chooses the comparison: 1 is at or below, 2 is below,
		// 3 is at or above and 4 is above the threshold. For example, with mode 2 and a threshold
		// of 50, 49.5 matches.
		bool bCurState = false;
		
		if (m_MapEventCondition.Template != null) {
			if (m_MapEventCondition.Template.int_MissionValue_02 == 1) {
				// 이하
				if (m_MapEventCondition.fCurHPPercent <= m_MapEventCondition.fMaxHPPercent) {
					bCurState = true;
				}
			} else if (m_MapEventCondition.Template.int_MissionValue_02 == 2) {
				// 미만
				if (m_MapEventCondition.fCurHPPercent < m_MapEventCondition.fMaxHPPercent) {
					bCurState = true;
				}
			} else if (m_MapEventCondition.Template.int_MissionValue_02 == 3) {			
				// 이상
				if (m_MapEventCondition.fCurHPPercent >= m_MapEventCondition.fMaxHPPercent) {
					bCurState = true;
				}
			} else if (m_MapEventCondition.Template.int_MissionValue_02 == 4) {
				// 초과
				if (m_MapEventCondition.fCurHPPercent > m_MapEventCondition.fMaxHPPercent) {
					bCurState = true;
				}
			}
		}
		
		if (bCurState) {
			// All finish!
			if(bMessageDebug) {

			}
		}
	}

	private void NoSkillProcess() {
		if (m_MapEventCondition.bUseSkill) {
			// All finish!
			if(bMessageDebug) {

			}
		}
	}

	private void NoAvoidProcess() {
		if (m_MapEventCondition.bUseAvoid) {
			// All finish!
			if(bMessageDebug) {	

			}
		}
	}

	private void NoAttackProcess() {
		if (m_MapEventCondition.nMaxHitCount <= m_MapEventCondition.nCurHitCount) {
			// All finish!
			if(bMessageDebug) {	

			}
		}
	}

	private void ComboProcess() {
		if (m_MapEventCondition.nMaxComboCount <= m_MapEventCondition.nCurComboCount) {
			// All finish!
			if(bMessageDebug) {

			}
		}
	}

	//==============================================
	// Set Combo Count
	//==============================================
	public void SetComboCount(int Count) {
		
		// The count goes into both the game condition store, read by GetComboCount, and the
		// mission's combo counter.
		if (m_GameConditonInfo != null) {
			m_GameConditonInfo.CurComboCount = Count;
		}

		if (m_MapEventCondition != null) {
			m_MapEventCondition.nCurComboCount = Count;
			
			if ( m_MapEventCondition.scrMapEventMainUI != null) {
				m_MapEventCondition.scrMapEventMainUI.SetComboCountPercentUI( Count );
			}
		}
	}

	/// <summary>
	/// Returns 0 when no condition store exists.
	/// </summary>
	public int GetComboCount() {

		int iRet = 0;

		if (m_GameConditonInfo != null) {
			iRet = m_GameConditonInfo.CurComboCount;
		}

		return iRet;
	}

	void Start() {
	}

	/// <summary>
	/// The fever gauge is updated before the mission each frame.
	/// </summary>
	void Update() {
		FeverProcess();
		MapEventProcess();
	}

	/// <summary>
	/// Holds the whole state of the one active mission: its template and type, the values tracked
	/// for each type, the UI windows, the reward and the waiting zone.
	/// </summary>
	private class CMapEventCondition
	{
		public bool bMissionClear = false;

		public MapEvent_MissionData Template = null;

		/************************************************************/
		public GameObject		pMissionMainUI;
		public GameObject		pMissionResultUI;
		public MapEventMainUI	scrMapEventMainUI;
		public MissionResultUI	scrMissionResultUI;

		//======================
		// Zone Move Delay Option!
		//======================
		public bool bIgnoreDelayMoveZone = false;

		//============================
		// Mission Timewaiting Delay!!!
		//============================
		public bool bMissionWaiting = false;

		//============================
		// Time Attack
		//============================
		public float fTimeAttackMaxTime = 0.0f;
		public float fTimeAttackCurTime = 0.0f;
		public int nTimeAttackMinute = 0;
		public int nTimeAttackSecond = 0;
		
		//============================
		// KeepHP
		//============================
		public int nCurHP = 0;
		public int nMaxHP = 0;
		public float fCurHPPercent = 0.0f;
		public float fMaxHPPercent = 0.0f;

		//============================
		// NoSkill
		//============================
		public bool bUseSkill = false;
		
		//============================
		// NoAvoid
		//============================
		public bool bUseAvoid = false;

		//============================
		// NoAttack
		//============================
		public int nMaxHitCount = 0;
		public int nCurHitCount = 0;

		//============================
		// Combo
		//============================
		public int nMaxComboCount = 0;
		public int nCurComboCount = 0;

		//============================
		// 미션이 끝나고 나서 나올 보상 창!
		//============================
		public bool m_bIsResultView = false;

		public MAP_EVENT_MISSION Type = MAP_EVENT_MISSION.NONE;

		public eMissionClearResult m_MissionClearResult = eMissionClearResult.None;
		
		/// <summary>
		/// -1 means no zone is waiting for the delayed clear.
		/// </summary>
		public int NextZoneID = -1;

		public string RewardDescription = string.Empty;
		
		public Color RewardColor = new Color(255.0f/255.0f, 255.0f/255.0f, 255.0f/255.0f);

		/// <summary>
		/// Init only drops the window references and does not destroy the objects; destroying them
		/// is up to the caller, as CreateMapEvent does beforehand.
		/// </summary>
		public void Init()
		{
			Type							= MAP_EVENT_MISSION.NONE;

			//==============================
			// Mission!
			//==============================
			bMissionClear					= false;
			Template 						= null;


			//============================
			// Mission Timewaiting Delay!!!
			//============================
			bMissionWaiting 				= false;

			//============================
			// Time Attack
			//============================
			fTimeAttackMaxTime				= 0.0f;
			fTimeAttackCurTime				= 0.0f;
			
			//============================
			// KeepHP
			//============================
			nCurHP							= 0;
			nMaxHP							= 0;
			fCurHPPercent					= 0.0f;
			fMaxHPPercent					= 0.0f;
			
			//============================
			// NoSkill
			//============================
			bUseSkill						= false;
			
			//============================
			// NoAvoid
			//============================
			bUseAvoid						= false;
			
			//============================
			// NoAttack
			//============================
			nMaxHitCount					= 0;
			nCurHitCount					= 0;
			
			//============================
			// Combo
			//============================
			nMaxComboCount					= 0;
			nCurComboCount					= 0;


			m_MissionClearResult			= eMissionClearResult.None;

			NextZoneID						= -1;

			bIgnoreDelayMoveZone			= false;

			if (pMissionMainUI != null) {
				pMissionMainUI = null;
			}
			
			if (pMissionResultUI != null) {
				pMissionResultUI = null;
			}
			
			scrMapEventMainUI		= null;
			scrMissionResultUI		= null;

			//===============================
			// MissionResult result view!!!
			//===============================
			m_bIsResultView			= false;

			RewardDescription 		= string.Empty;
			
			RewardColor.r	 		= 1.0f;
			RewardColor.g	 		= 1.0f;
			RewardColor.b	 		= 1.0f;
			RewardColor.a	 		= 1.0f;
		}
	}

	/// <summary>
	/// Holds the combo count that GetComboCount reports.
	/// </summary>
	private class CGameConditonInfo
	{
		public int CurComboCount = 0;

		public void Init() {
			CurComboCount = 0;
		}
	}

	/// <summary>
	/// Holds the fever gauge state: point and drain values, slot counts, per-slot sprites, anchors
	/// and effects, and the sound ID.
	/// </summary>
	private class CFeverSystem
	{
		public int CurFeverPoint					= 0;
		public int MaxFeverPoint					= 0;

		public bool bStartFeverSystem				= false;
		public int nFeverMax						= 0;
		public int nFeverReduce						= 0;
		public float fPrevFeverTime					= 0;
		public float fCurrentFever					= 0;
		public float fFeverReduce					= 0;
		public float fFeverPercent					= 0;

		public int nFeverGauge						= 0;
		/// <summary>
		/// Slot count from the previous update; FeverProcess compares the current count with it to
		/// spot a rise or fall and add or remove effects.
		/// </summary>
		public int nPrevFeverGauge					= 0;

		public UISprite[] FeverGaugeSprite			= new UISprite[c_MaxFeverGaugeCount];

		public GameObject[] FeverGaugeLinkEffect	= new GameObject[c_MaxFeverGaugeCount];

		public GameObject[] CreateFeverModeEffect	= new GameObject[c_MaxFeverGaugeCount];

		public GameObject FeverPointEffect			= null;
		public EffectPackage FeverPointEffectData	= null;

		public GameObject CreateFeverGaugeEffect	= null;
		public EffectPackage FeverGaugeEffectData   = null;

		/// <summary>
		/// -1 means no sound is stored.
		/// </summary>
		public int nFverModeSoundID					= -1;

		public float GetFeverModePercent() {
			return fFeverPercent;
		}
		
		/// <summary>
		/// Clears only the numbers and flags, keeping every sprite, anchor and effect reference, so
		/// EndFeverMode can use it after destroying the effects itself.
		/// </summary>
		public void ResetFeverMode() {
			
			CurFeverPoint					= 0;
			MaxFeverPoint					= 0;
			
			bStartFeverSystem				= false;
			nFeverMax						= 0;
			nFeverReduce					= 0;
			fCurrentFever					= 0;
			fFeverReduce					= 0;
			fPrevFeverTime					= 0;
			fFeverPercent					= 0;
			
			nFeverGauge						= 0;
			nPrevFeverGauge					= 0;		
			
			nFverModeSoundID				= -1;
			
		}
		
		/// <summary>
		/// Also drops the sprite and effect references without destroying the objects; the anchor
		/// array is not touched here, and CreateFeverSystem refills the entries it finds.
		/// </summary>
		public void Init() {
			
			ResetFeverMode();
			
			FeverGaugeSprite[0] 	 = null;
			FeverGaugeSprite[1]		 = null;
			FeverGaugeSprite[2] 	 = null;
			FeverGaugeSprite[3] 	 = null;
			FeverGaugeSprite[4] 	 = null;
			
			CreateFeverModeEffect[0] = null;
			CreateFeverModeEffect[1] = null;
			CreateFeverModeEffect[2] = null;
			CreateFeverModeEffect[3] = null;
			CreateFeverModeEffect[4] = null;

			CreateFeverGaugeEffect	 = null;
			FeverGaugeEffectData	 = null;

			FeverPointEffect		 = null;
			FeverPointEffectData	 = null;
			
		}
	}
	
}
