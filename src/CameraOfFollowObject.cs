/*
 * Moves every GameObject with a given tag along with a reference camera, scaled per axis.
 * SetFollowListOfTag must run first: it gathers the tagged objects and records the camera
 * position. Each Update then applies the camera's movement since the last recorded position and
 * records the new one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CameraOfFollowObject : MonoBehaviour
{
	public GameObject m_RelativeCamera;

	public string m_RelativeTagName = string.Empty;

	public float m_SpeedXRate = 1f;

	public float m_SpeedYRate = 1f;

	public bool m_UpDownFollow;

	public bool m_LeftRightFollow = true;

	public List<GameObject> m_FollowList = new List<GameObject>();

	public Vector3 m_PrevPosition = Vector3.zero;

	public Vector3 m_Distance = Vector3.zero;

	public Vector3 m_ResultPos = Vector3.zero;

	public void Clear()
	{
		this.m_RelativeCamera = null;
		this.m_FollowList.Clear();
		this.m_PrevPosition = Vector3.zero;
		this.m_Distance = Vector3.zero;
		this.m_ResultPos = Vector3.zero;
	}

	private void OnDestroy()
	{
		this.Clear();
	}

	public void SetFollowListOfTag(GameObject relativeCamera)
	{
		this.m_FollowList.Clear();
		if (relativeCamera == null)
		{
			return;
		}
		// An empty tag name leaves the list empty and the camera unset, so Update keeps returning
		// early.
		if (this.m_RelativeTagName.Length <= 0)
		{
			return;
		}
		this.m_RelativeCamera = relativeCamera;
		GameObject[] array = GameObject.FindGameObjectsWithTag(this.m_RelativeTagName);
		for (int i = 0; i < array.Length; i++)
		{
			this.m_FollowList.Add(array[i]);
		}
		this.m_PrevPosition = new Vector3(relativeCamera.transform.position.x, relativeCamera.transform.position.y, relativeCamera.transform.position.z);
	}

	private void Update()
	{
		if (this.m_RelativeCamera == null)
		{
			return;
		}
		if (this.m_FollowList.Count <= 0)
		{
			return;
		}
		int count = this.m_FollowList.Count;
		// Example: the camera moves from x 10 to x 12 with m_SpeedXRate 0.5, so each follower
		// moves 1 along x; y moves only when m_UpDownFollow is set.
		this.m_Distance = this.m_RelativeCamera.transform.position - this.m_PrevPosition;
		if (this.m_Distance.sqrMagnitude <= 0f)
		{
			return;
		}
		for (int i = 0; i < count; i++)
		{
			// Followers destroyed since the list was built compare equal to null and are skipped.
			if (!(this.m_FollowList[i] == null))
			{
				this.m_ResultPos = this.m_FollowList[i].transform.position;
				if (this.m_LeftRightFollow)
				{
					this.m_ResultPos.x += this.m_Distance.x * this.m_SpeedXRate;
				}
				if (this.m_UpDownFollow)
				{
					this.m_ResultPos.y += this.m_Distance.y * this.m_SpeedYRate;
				}
				this.m_FollowList[i].transform.position = this.m_ResultPos;
			}
		}
		this.m_PrevPosition = this.m_RelativeCamera.transform.position;
	}
}
