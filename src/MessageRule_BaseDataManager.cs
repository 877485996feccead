/*
 * Loads message display rules from the Message_Rule SQLite table into a dictionary of
 * MessageRule_BaseData keyed by int_MessageTID, and exports or imports that dictionary as a binary
 * .gd file. LoadMessageTemplateFullLoad opens the table through TemplateDataManager's handler with
 * OpenDB, fills the dictionary, closes it and calls SaveTemplate; LoadTemplate restores the
 * dictionary from that file. Callers reach rules through FindMessageTemplate on the static
 * instance.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using System.Data;

public class MessageRule_BaseDataManager : MonoBehaviour 
{
	/// <summary>
	/// Ordinals 0 to 12 go to SetDBData in column order; the member names carry a prefix, so the
	/// SQL column names are written out by hand below and must keep this order.
	/// </summary>
	public enum eMESSAGERULEDBFIELD
	{
		eMESSAGERULEDBFIELD_int_MessageTID,
		eMESSAGERULEDBFIELD_int_MessageType,
		eMESSAGERULEDBFIELD_text_MessagetypeName,
		eMESSAGERULEDBFIELD_int_PopupWindows,
		eMESSAGERULEDBFIELD_int_hudWindows,
		eMESSAGERULEDBFIELD_int_chattingWindows,
		eMESSAGERULEDBFIELD_int_displayTime,
		eMESSAGERULEDBFIELD_int_chekSameMessage,
		eMESSAGERULEDBFIELD_text_MessageColor,
		eMESSAGERULEDBFIELD_int_fontsize,
		eMESSAGERULEDBFIELD_int_soundTid,
		eMESSAGERULEDBFIELD_int_usechattinghud,
		eMESSAGERULEDBFIELD_int_ViewChattingMessage,
	}

	public	bool DebugMessage = false;
	
	private static MessageRule_BaseDataManager	s_instance	= null;
	/// <summary>
	/// Creates a host GameObject, after logging an error, when no component of this type is in the
	/// scene.
	/// </summary>
	public static MessageRule_BaseDataManager	instance
	{
		get
		{
			if (null == s_instance)
			{
				s_instance = GameObject.FindObjectOfType(typeof(MessageRule_BaseDataManager)) as MessageRule_BaseDataManager;
				if (null == s_instance)
				{
					Debug.LogError("MessageRule_BaseDataManager");
					GameObject obj = new GameObject("MessageRule_BaseDataManager");
					s_instance = obj.AddComponent(typeof(MessageRule_BaseDataManager)) as MessageRule_BaseDataManager;
				}
			}

			return s_instance;
		}
	}	
	Dictionary<int	, MessageRule_BaseData> m_TemplateContainer = new Dictionary<int	, MessageRule_BaseData>();
	
	
	/// <summary>
	/// Each miss logs an error with the ID before returning null.
	/// </summary>
	public MessageRule_BaseData FindMessageTemplate(int nItemID)
	{
		if(m_TemplateContainer.ContainsKey(nItemID))
		{
			return m_TemplateContainer[nItemID];
		}
		Debug.LogError("Not Find MessageRuleTemplateContainer : " + nItemID);
		return null;
	}

	/// <summary>
	/// Adds to the current dictionary without clearing it; false when the .db file is absent,
	/// opening fails or the reader has no columns, otherwise saves the export and returns true.
	/// </summary>
	public bool LoadMessageTemplateFullLoad()
	{
		string FileFUllPath = @Application.persistentDataPath + @"/Export/" + "Message_Rule";
		FileFUllPath += ".db";
		
		if(!File.Exists(FileFUllPath))
		{
			return false;
		}
		
		string strField = string.Empty;
		List<int>	li = new List<int>();
		// The list reads "int_MessageTID ,int_MessageType ,... int_ViewChattingMessage ": every
		// name but the last carries a trailing comma, so a column added at the end needs a comma
		// on the previous entry.
		strField = "int_MessageTID ,";
		li.Add((int)eMESSAGERULEDBFIELD.eMESSAGERULEDBFIELD_int_MessageTID);
		strField += "int_MessageType ,";
		li.Add((int)eMESSAGERULEDBFIELD.eMESSAGERULEDBFIELD_int_MessageType);
		strField += "text_MessagetypeName ,";
		li.Add((int)eMESSAGERULEDBFIELD.eMESSAGERULEDBFIELD_text_MessagetypeName);
		strField += "int_PopupWindows ,";
		li.Add((int)eMESSAGERULEDBFIELD.eMESSAGERULEDBFIELD_int_PopupWindows);
		strField += "int_hudWindows ,";
		li.Add((int)eMESSAGERULEDBFIELD.eMESSAGERULEDBFIELD_int_hudWindows);
		strField += "int_chattingWindows ,";
		li.Add((int)eMESSAGERULEDBFIELD.eMESSAGERULEDBFIELD_int_chattingWindows);
		strField += "int_displayTime ,";
		li.Add((int)eMESSAGERULEDBFIELD.eMESSAGERULEDBFIELD_int_displayTime);
		strField += "int_chekSameMessage ,";
		li.Add((int)eMESSAGERULEDBFIELD.eMESSAGERULEDBFIELD_int_chekSameMessage);
		strField += "text_MessageColor ,";
		li.Add((int)eMESSAGERULEDBFIELD.eMESSAGERULEDBFIELD_text_MessageColor);
		strField += "int_fontsize ,";
		li.Add((int)eMESSAGERULEDBFIELD.eMESSAGERULEDBFIELD_int_fontsize);
		strField += "int_soundTid ,";
		li.Add((int)eMESSAGERULEDBFIELD.eMESSAGERULEDBFIELD_int_soundTid);
		strField += "int_usechattinghud ,";
		li.Add((int)eMESSAGERULEDBFIELD.eMESSAGERULEDBFIELD_int_usechattinghud);
		strField += "int_ViewChattingMessage ";
		li.Add((int)eMESSAGERULEDBFIELD.eMESSAGERULEDBFIELD_int_ViewChattingMessage);
		
		if(true == OpenDB())
		{
			IDataReader dataReader = TemplateDataManager.instance.ReadFullSelectTableToDataReader("Message_Rule", strField);
			if(dataReader == null || dataReader.FieldCount <= 0)
			{
				CloseDB();
				return false;
			}

			MessageRule_BaseData data = null;
			while(dataReader.Read()) 
			{
				data = new MessageRule_BaseData();
				data.SetDBData(dataReader, li);
				// Example: two rows with MessageTID 3 keep the first and log "Find Overlap Key3".
				if(true == m_TemplateContainer.ContainsKey(data.int_MessageTID))
				{
					Debug.LogError("Find Overlap Key" + data.int_MessageTID);	
					data = null;
				}
				else
				{
					m_TemplateContainer.Add(data.int_MessageTID, data);
				}								
			}
			
			CloseDB();
		}
		else
		{
			return false;
		}
		// The export lands in a dated folder made by MakeDiectory under
		// Application.dataPath/CustomAssetBundle/, named Message_Rule.gd.
		string CurrentTime = Application.dataPath + @"/CustomAssetBundle/" + Util.GetCurrentDate();
		string FilePath = Util.MakeDiectory(CurrentTime);

		string DateFileFUllPath = FilePath + @"Message_Rule" + ".gd";
		Debug.LogError(DateFileFUllPath);
		SaveTemplate(DateFileFUllPath);
		return true;
	}
	
	public bool LoadTemplate(string FileName)
	{ 
		if(File.Exists(FileName) == false)
		{
			return false;
		}
		// The container is cleared only once the file is known to exist, so a wrong path keeps the
		// rules already loaded.
		m_TemplateContainer.Clear();
		
		FileStream fs = File.OpenRead(FileName);
		if(fs != null)
		{
			BinaryReader binReader = new BinaryReader(fs);
			if(binReader != null)
			{
				int version = 0;
				// The version is read to advance the stream and is not compared with the value
				// SaveTemplate writes.
				version = binReader.ReadInt32();
				
				int Count = binReader.ReadInt32();
				for (int i=0;i<Count;++i)
				{
					MessageRule_BaseData data = new MessageRule_BaseData();
					data.LoadData(binReader);

					if(false == m_TemplateContainer.ContainsKey(data.int_MessageTID))
					{
						m_TemplateContainer.Add(data.int_MessageTID, data);
					}
					else
					{
						Debug.LogError("Find Overlap Key" + data.int_MessageTID);	
						data = null;
					}
				}

				binReader.Close();
			}
			fs.Close();
		}
		
		return true;
	}

	public void SaveTemplate(string FileName)
	{		
		// Rewrites the whole file: Int32 version, Int32 count, then one SaveData record per entry
		// in dictionary order.
		FileStream fs = File.Open(FileName, FileMode.Create);
		if(fs != null)
		{
			BinaryWriter binWriter = new BinaryWriter(fs);
			if(binWriter != null)
			{
				// 버젼 
				int nVersion = 100000;
				binWriter.Write(nVersion);
				
				// 총갯수 
				int nTotalNum = m_TemplateContainer.Count;
				binWriter.Write(nTotalNum);
				
				foreach(KeyValuePair<int , MessageRule_BaseData> pair in m_TemplateContainer)
				{
					MessageRule_BaseData data = pair.Value;
					data.SaveData(binWriter);
				}
				
				binWriter.Close();
			}
			
			fs.Close();
		}
	}

	/// <summary>
	/// Failures log only when DebugMessage is set; otherwise a missing handler makes the load
	/// return false silently.
	/// </summary>
	public bool OpenDB()
	{
		if(TemplateDataManager.instance == null)
		{
			if(DebugMessage == true)
				Util.DebugLog("TemplateDataManager.instance.SQLITEHANDLER == null");	
			return false;
		}
			
		if(TemplateDataManager.instance.SQLITEHANDLER == null)
		{
			if(DebugMessage == true)
				Util.DebugLog("TemplateDataManager.instance.SQLITEHANDLER == null");	
			return false;
		}

		TemplateDataManager.instance.SQLITEHANDLER.SetDir("Design");
		TemplateDataManager.instance.SQLITEHANDLER.OpenDB("Message_Rule", false);
		return true;	
	}
	
	public void CloseDB()
	{
		if(TemplateDataManager.instance == null)
			return;
		
		TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
	}
	
	/// <summary>
	/// After this the dictionary is null and the static reference cleared.
	/// </summary>
	void OnApplicationQuit()
	{
		if(DebugMessage == true)
			Util.DebugLog("[OnApplicationQuit] TemplateDataManager");	
		
		s_instance = null;
		
		m_TemplateContainer.Clear();
		m_TemplateContainer = null;
	}
	
	/// <summary>
	/// Keeps the first instance; a component awakened later does not replace it.
	/// </summary>
	public	void	Awake()
	{
		if (null == s_instance)
		{
			s_instance = this;
		}
		
		
	}
	
	void Start () {
		
	}
}
