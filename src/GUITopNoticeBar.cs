/*
 * Scrolls a list of notice strings right to left across a bar, alternating two labels so one
 * notice can follow another. Each label starts at x 450 and moves left by m_fSpeed units per
 * second in LateUpdate. Scrolling runs only while m_Update is set, and Init sets it from whether
 * the list has any entries.
 */
using UnityEngine;
using System.Collections.Generic;

public class GUITopNoticeBar : MonoBehaviour {
	public System.Collections.Generic.List<string> m_NoticList = new System.Collections.Generic.List<string>();
	
	public UILabel[] m_Label = new UILabel[2];
	public Transform m_tfNoticeBase = null;
	private int m_iNoticeIndex = 0;

	private float m_fStartPos = 450.0f;
	private float m_fEndPos = -450.0f;

	public float m_fSpeed = 60.0f;

	public bool	m_Update = false;

	public void Open(bool flg) {
		gameObject.SetActiveRecursively(flg);
		
		if(flg) {
			Init();
		}
	}

	void Start() {
		Init();
	}

	private void Init() {
		enabled = true;
		m_iNoticeIndex = 0;
		
		for (int i = 0; i < m_Label.Length; i++) {
			InitPostionToIndex(i);
			ActiveToIndex(i, false);
		}

		// An empty list stops scrolling; Play must be called after adding notices.
		if(m_NoticList.Count == 0) {
			Stop();
		} else {
			Play();
		}
		
		// 첫번째 Label 사용  하고
		ActiveToIndex(0, true);
		// The first label shows notice 0, which is an empty string when the list is empty.
		SetLabelText(0, GetNotice(m_iNoticeIndex));
	}

	void LateUpdate() {
		if(m_Update) {
			if(m_Label != null) {
				for(int i = 0;i < m_Label.Length;i++) {
					if(m_Label[i] == null) {
						continue;
					}
					
					if(m_Label[i].gameObject.active) {
						Vector3 vPos = new Vector3();
						vPos = m_Label[i].transform.localPosition;
						vPos.x -= m_fSpeed * Time.deltaTime;
						m_Label[i].transform.localPosition = vPos;
						
						// The right edge is x plus the label's scaled width. Example: a label 600
						// wide reaches x -600 before its right edge hits 0, so the next label
						// starts there. A 300-wide label starts it at -450 instead.
						float fPosX = vPos.x + m_Label[i].transform.localScale.x * m_Label[i].relativeSize.x;
						if(vPos.x <= m_fEndPos && fPosX <= 0.0f && !IsActiveLabelToIndex(GetNextLabelIndex(i))) {
							ActiveToIndex(GetNextLabelIndex(i), true);
							SetLabelText(GetNextLabelIndex(i), GetNextNotice());
						}
						
						// Once its right edge passes -450, the label is reset to 450 and hidden
						// until its turn comes again.
						if(fPosX <= m_fEndPos) {
							InitPostionToIndex(i);
							ActiveToIndex(i, false);
						}
					}
				}
			}
		}
	}

	private void InitPostionToIndex(int index) {
		if(m_Label == null) {
			return;
		}
		
		if(index >= 0 && index < m_Label.Length) {
			Vector3 vPos = new Vector3();
			vPos = m_Label[index].transform.localPosition;
			vPos.x = m_fStartPos;
			m_Label[index].transform.localPosition = vPos;
		}
	}

	private void ActiveToIndex(int index, bool active) {
		if(m_Label == null) {
			return;
		}
		
		if(index >= 0 && index < m_Label.Length) {
			m_Label[index].gameObject.active = active;
		}
	}

	private bool IsActiveLabelToIndex(int index) {
		if(m_Label == null) {
			Debug.LogError("NoticeLabel list null");
			return false;
		}
		
		if(index >= 0 && index < m_Label.Length) {
			return m_Label[index].gameObject.active;
		} else {
			Debug.LogError("index error");
		}
		return false;
	}

	private int GetNextLabelIndex(int curIndex) {
		if(m_Label == null) {
			return -1;
		}
		
		// With two labels, index 1 wraps back to 0, so the labels alternate.
		int nIndex = curIndex + 1;
		if(nIndex < 0) {
			return -1;
		}
		
		if(nIndex >= m_Label.Length) {
			return 0;
		}
		
		return nIndex;
	}

	private string GetNextNotice() {
		if(m_NoticList == null) {
			m_NoticList = new System.Collections.Generic.List<string>();
		}

		// The index wraps to 0 past the end, so notices cycle in list order.
		m_iNoticeIndex++;
		if(m_iNoticeIndex < 0 || m_iNoticeIndex >= m_NoticList.Count) {
			m_iNoticeIndex = 0;
		}

		return m_NoticList[m_iNoticeIndex];
	}

	private void SetLabelText(int index, string text) {
		if(m_Label == null) {
			return;
		}

		if(index >= 0 && index < m_Label.Length) {
			m_Label[index].text = text;
		}
	}

	public void AddNoticList(string str) {
		if(m_NoticList == null) {
			m_NoticList = new System.Collections.Generic.List<string>();
		}
		
		// Adding a notice does not start scrolling; Play or Open(true) is needed.
		m_NoticList.Add(str);
	}

	public string GetNotice(int index) {
		if(m_NoticList == null) {
			return string.Empty;
		}
		
		if(index >= 0 && index < m_NoticList.Count) {
			return m_NoticList[index];
		}
		
		return string.Empty;
	}

	public void Play() {
		m_Update = true;
	}

	public void Stop() {
		m_Update = false;
	}

	public void Clear() {
		if(m_NoticList == null) {
			m_NoticList = new System.Collections.Generic.List<string>();
		}

		m_NoticList.Clear();
	}
}
