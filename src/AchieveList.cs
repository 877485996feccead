/*
 * Keeps a pool of AchieveInfo rows under a grid, matched to the player's quest list for one quest
 * type, and filters those rows by completion state. SetData_List rebuilds the list: it gets the
 * quests, resets the title, filter boxes and alarm, grows or shrinks the row pool to the same
 * count, rebinds every row in order, and lays out the grid again. The three click handlers then
 * show or hide rows by each row's eQuestState without rebinding.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AchieveList : MonoBehaviour
{
	public TweenPosition m_TweenPostion;

	public GameObject m_QuestAlarm;

	public UIDraggablePanel m_DragPanel;

	public UIGrid m_Grid;

	public GameObject m_AchieveInfoPrefab;

	public UILabel m_SmallTitle;

	public UILabel m_QuestAlarmText;

	public UICheckbox m_Complete_Checkbox;

	public UICheckbox m_Playing_CheckBox;

	public UICheckbox m_Total_Checkbox;

	/// <summary>
	/// Parallel to m_QuestList by index after SetData_List; RefreshInfo binds row i to quest i.
	/// </summary>
	private List<AchieveInfo> m_AchieveInfoData = new List<AchieveInfo>();

	private List<Quest_BaseData> m_QuestList = new List<Quest_BaseData>();

	private void OnDestroy()
	{
		this.m_AchieveInfoData.Clear();
		this.m_AchieveInfoData = null;
		this.m_QuestList.Clear();
		this.m_QuestList = null;
		this.m_TweenPostion = null;
		this.m_DragPanel = null;
		this.m_Grid = null;
		this.m_AchieveInfoPrefab = null;
		this.m_SmallTitle = null;
		this.m_Complete_Checkbox = null;
		this.m_Playing_CheckBox = null;
		this.m_Total_Checkbox = null;
		this.m_QuestAlarm = null;
	}

	public void SetData_List(int QuestType)
	{
		// Restarting the tween replays the slide-in each time the list is opened.
		this.m_TweenPostion.Reset();
		this.m_TweenPostion.Play(true);
		this.m_QuestList = Quest_BaseDataManager.instance.Get_MyQuestTypeList(QuestType);
		this.Set_SmallTitle(QuestType);
		this.Set_CheckBox();
		this.Set_QuestAlarm(QuestType);
		// Rows are reused rather than rebuilt; only the difference is added or destroyed.
		if (this.m_QuestList.Count != this.m_AchieveInfoData.Count)
		{
			if (this.m_QuestList.Count > this.m_AchieveInfoData.Count)
			{
				for (int i = this.m_AchieveInfoData.Count; i < this.m_QuestList.Count; i++)
				{
					this.AddElement();
				}
			}
			else
			{
				// Deletes from the end. With 5 rows and 3 quests it removes index 4, then index 3,
				// so earlier rows keep their positions.
				for (int i = this.m_AchieveInfoData.Count; i > this.m_QuestList.Count; i = i - 1)
				{
					this.DeleteElement(i - 1);
				}
			}
		}
		this.RefreshInfo();
		// Binding the rows runs NewCheck for each quest. Once the manager reports no new quests
		// left, the parent Achieve is told to clear its new-quest mark, so the parent object must
		// carry an Achieve component.
		if (!Quest_BaseDataManager.instance.Get_NewQuestListCheck())
		{
			Achieve component = base.gameObject.transform.parent.GetComponent<Achieve>();
			if (component == null)
			{
				UnityEngine.Debug.LogError("Achieve == null");
			}
			component.Set_NewQuestCheck(false);
		}
		// Reposition and ResetPosition come after all rows change, so the grid closes gaps and the
		// scroll view returns to its start.
		this.m_Grid.Reposition();
		this.m_DragPanel.ResetPosition();
	}

	private void RefreshInfo()
	{
		// The counts differ only when AddElement failed for some row, and binding is then skipped
		// entirely.
		if (this.m_QuestList.Count != this.m_AchieveInfoData.Count)
		{
			UnityEngine.Debug.LogError(this.m_QuestList.Count + "!=" + this.m_AchieveInfoData.Count);
			return;
		}
		for (int i = 0; i < this.m_QuestList.Count; i++)
		{
			this.m_AchieveInfoData[i].Set_InfoData(this.m_QuestList[i]);
		}
	}

	/// <summary>
	/// Instantiates the prefab as a grid child. On failure nothing is added, so the pool stays one
	/// row short.
	/// </summary>
	private void AddElement()
	{
		GameObject gameObject = NGUITools.AddChild(this.m_Grid.gameObject, this.m_AchieveInfoPrefab);
		if (gameObject == null)
		{
			UnityEngine.Debug.LogError("obj == null");
			return;
		}
		AchieveInfo componentInChildren = gameObject.GetComponentInChildren<AchieveInfo>();
		if (componentInChildren == null)
		{
			UnityEngine.Debug.LogError("addData == null");
			return;
		}
		this.m_AchieveInfoData.Add(componentInChildren);
	}

	private void DeleteElement(int index)
	{
		if (this.m_AchieveInfoData.Count < index + 1)
		{
			UnityEngine.Debug.LogError("m_AchieveInfoList.Count : " + (index + 1));
			return;
		}
		NGUITools.Destroy(this.m_AchieveInfoData[index].gameObject);
		this.m_AchieveInfoData.RemoveAt(index);
	}

	/// <summary>
	/// Every refresh returns the filter to Total.
	/// </summary>
	private void Set_CheckBox()
	{
		this.m_Complete_Checkbox.isChecked = false;
		this.m_Playing_CheckBox.isChecked = false;
		this.m_Total_Checkbox.isChecked = true;
	}

	/// <summary>
	/// Checkbox notification: the false call is ignored, so only the newly checked filter acts.
	/// Shows rows in state 2 and hides the rest.
	/// </summary>
	private void Click_Complete(bool bChecked)
	{
		if (!bChecked)
		{
			return;
		}
		SoundMgr.instance.UISoundPlay(2001);
		foreach (AchieveInfo current in this.m_AchieveInfoData)
		{
			if (current.eQuestState == 2)
			{
				current.gameObject.SetActiveRecursively(true);
			}
			else
			{
				current.gameObject.SetActiveRecursively(false);
			}
		}
		this.m_Grid.Reposition();
		this.m_DragPanel.ResetPosition();
	}

	/// <summary>
	/// Same pattern, showing rows in state 1. Rows in any other state are hidden by both filters
	/// and shown only by Total.
	/// </summary>
	private void Click_Playing(bool bChecked)
	{
		if (!bChecked)
		{
			return;
		}
		SoundMgr.instance.UISoundPlay(2001);
		foreach (AchieveInfo current in this.m_AchieveInfoData)
		{
			if (current.eQuestState == 1)
			{
				current.gameObject.SetActiveRecursively(true);
			}
			else
			{
				current.gameObject.SetActiveRecursively(false);
			}
		}
		this.m_Grid.Reposition();
		this.m_DragPanel.ResetPosition();
	}

	private void Click_Total(bool bChecked)
	{
		if (!bChecked)
		{
			return;
		}
		SoundMgr.instance.UISoundPlay(2001);
		foreach (AchieveInfo current in this.m_AchieveInfoData)
		{
			current.gameObject.SetActiveRecursively(true);
		}
		this.m_Grid.Reposition();
		this.m_DragPanel.ResetPosition();
	}

	/// <summary>
	/// The alarm is shown only for quest type 1. text2 is rebuilt at each kind-2 quest, so after
	/// the loop it holds the final count: with three kind-2 quests it wraps 3 in the two messages.
	/// With none, only the first message shows. The label text is set even while the alarm is
	/// hidden.
	/// </summary>
	public void Set_QuestAlarm(int QuestType)
	{
		string text = MessageStringManager.instance.FindMessageText(199014);
		string text2 = string.Empty;
		int num = 0;
		this.m_QuestAlarm.SetActiveRecursively(false);
		if (QuestType == 1)
		{
			this.m_QuestAlarm.SetActiveRecursively(true);
			using (List<Quest_BaseData>.Enumerator enumerator = this.m_QuestList.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					Quest_BaseData current = enumerator.Current;
					if (current.int_QuestKind == 2)
					{
						num++;
						text2 = MessageStringManager.instance.FindMessageText(199015) + num.ToString() + MessageStringManager.instance.FindMessageText(199016);
					}
				}
			}
		}
		this.m_QuestAlarmText.text = text + text2;
	}

	/// <summary>
	/// Types 1 to 6 each pick their own message text; any other type leaves the previous title.
	/// </summary>
	private void Set_SmallTitle(int QuestType)
	{
		if (QuestType == 1)
		{
			this.m_SmallTitle.text = MessageStringManager.instance.FindMessageText(199017);
		}
		else if (QuestType == 2)
		{
			this.m_SmallTitle.text = MessageStringManager.instance.FindMessageText(199018);
		}
		else if (QuestType == 3)
		{
			this.m_SmallTitle.text = MessageStringManager.instance.FindMessageText(199019);
		}
		else if (QuestType == 4)
		{
			this.m_SmallTitle.text = MessageStringManager.instance.FindMessageText(199020);
		}
		else if (QuestType == 5)
		{
			this.m_SmallTitle.text = MessageStringManager.instance.FindMessageText(199021);
		}
		else if (QuestType == 6)
		{
			this.m_SmallTitle.text = MessageStringManager.instance.FindMessageText(199022);
		}
	}
}
