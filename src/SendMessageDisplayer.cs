/*
 * Keeps one on-screen text list reached through GetInstance: each message is appended, the GUI
 * text is rebuilt from all current messages, and five seconds later the oldest message is removed.
 */
using UnityEngine;
using System.Collections;

public class SendMessageDisplayer : MonoBehaviour {
	
	static SendMessageDisplayer m_singleton;
	
	private ArrayList messages = new ArrayList();
	private void Awake()
	{
		m_singleton = this;
	}
	public static SendMessageDisplayer GetInstance()
	{
		return m_singleton;
	}
	public void DisplayMessage(string message) 
	{
		messages.Add(message);
		UpdateDisplay();
		// Each call schedules one removal, so the messages expire in the order they arrived.
		Invoke("DeleteOldestMessage", 5);
	}
	
	private void DeleteOldestMessage() 
	{
		if(messages.Count > 0) {
			messages.RemoveAt(0);
			UpdateDisplay();
		}
	}
	
	private void UpdateDisplay() 
	{
		string display = string.Empty;
		foreach(string message in messages) {
			display += message + "\n";
		}
		
		guiText.text = display;
	}
}
