/*
 * Keeps message templates in a scene singleton, keyed by message TID, and serves lookups from
 * them. The table is filled in one of two ways: from the SQLite Message table through
 * TemplateDataManager, after which the whole table is written to a binary .gd file, or by reading
 * such a .gd file back. The binary layout is an int header, an int record count, then each record
 * as MessageStringData.SaveData writes it. FindMessageTemplate and FindMessageText also pass the
 * text to MessageGenerator.AckNotice for any message whose type is not -1, while
 * FindMessageStringData only reads.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;


public class MessageStringManager : MonoBehaviour {

	public bool		m_DebugMessage;

	/// <summary>
	/// Column positions for the select list; LoadMessageTemplateFullLoad passes the values 0, 1 and
	/// 2 to SetDBData in this order.
	/// </summary>
	public enum		eMESSAGEDBFIELD
	{
		int_MessageTID = 0,
		int_MessageType,
		text_String,
	}

	//! 공개 프로퍼티 
	public static MessageStringManager	instance {
		// Returns the registered instance, else one found in the scene, else logs an error and
		// adds the component to a new GameObject.
		get {
			if ( null == s_instance )
			{
				s_instance = UnityEngine.Object.FindObjectOfType(typeof(MessageStringManager)) as MessageStringManager;

				if ( null == s_instance )
				{
					Debug.LogError( "MessageStringManager" );
					s_instance = (new GameObject("MessageStringManager")).AddComponent( typeof( MessageStringManager ) ) as MessageStringManager;
				}
			}
			return s_instance;
		}
	}

	//	private
	private static MessageStringManager s_instance = null;		//!< 싱글톤 컨테이너 
	/// <summary>
	/// Tests the field directly, without the scene search or creation the instance getter performs,
	/// so it also reports false after OnApplicationQuit has cleared the field.
	/// </summary>
	public static bool ActiveSingleton()
	{
		if ( null == s_instance )
			return false;
		return true;
	}

	/// <summary>
	/// Maps int_MessageTID to its record, and the first record loaded for a TID is kept.
	/// OnApplicationQuit sets it to null, which is why each lookup tests it for null.
	/// </summary>
	private Dictionary<int, MessageStringData>	MessageTemplateContainer = new Dictionary<int, MessageStringData>();


	/// <summary>
	/// A negative ID returns null without logging, while an ID that is not present logs an error
	/// and returns null.
	/// </summary>
	public MessageStringData FindMessageTemplate( int nItemID )
	{
		if ( 0 > nItemID )
			return null;

		if ( null == MessageTemplateContainer )
			return null;

		if ( MessageTemplateContainer.ContainsKey(nItemID) )
		{
			MessageStringData CurrentData = MessageTemplateContainer[nItemID];

			if ( CurrentData.int_MessageType != -1 )
				MessageGenerator.instance.AckNotice( nItemID, CurrentData.text_String );

			return MessageTemplateContainer[nItemID];
		}

		Debug.LogError("Not Find MessageStringData : " + nItemID.ToString() );
		return null;
	}

	/// <summary>
	/// Same lookup and AckNotice rule as FindMessageTemplate, but returns the text, or string.Empty
	/// for a negative or unknown ID or after shutdown.
	/// </summary>
	public string FindMessageText( int nItemID )
	{
		string	MessageText = string.Empty;

		if ( 0 > nItemID )
			return MessageText;

		if ( null == MessageTemplateContainer )
			return MessageText;

		if ( MessageTemplateContainer.ContainsKey(nItemID) )
		{
			MessageStringData CurrentData = MessageTemplateContainer[nItemID];
			MessageText = CurrentData.text_String;

			if ( CurrentData.int_MessageType != -1 )
				MessageGenerator.instance.AckNotice( nItemID, CurrentData.text_String );

			return MessageText;
		}

		Debug.LogError("Not Find MessageStringData : " + nItemID.ToString() );
		return MessageText;
	}

	/// <summary>
	/// Plain lookup with no AckNotice call and no error log for an unknown ID.
	/// </summary>
	public MessageStringData FindMessageStringData( int MessageID )
	{
		if ( null == MessageTemplateContainer )
			return null;

		if ( MessageTemplateContainer.ContainsKey(MessageID) )
			return MessageTemplateContainer[MessageID];

		return null;
	}
		
	// Template 데이터 DB로부터 읽기 
	public bool	LoadMessageTemplateFullLoad()
	{
		// Only the existence of this export file gates the load; the rows are read through the
		// handler that OpenDB points at the Design directory.
		string path = Application.persistentDataPath + "/Export/Message";
		path += ".db";
		if ( File.Exists( path ) == false )
			return false;

		// fieldSTR is the select column list and fieldINT holds the matching enum positions in the
		// same order, giving " int_MessageTID , int_MessageType , text_String  " with [0, 1, 2].
		string		fieldSTR = string.Empty;
		List<int>	fieldINT = new List<int>();

			fieldSTR  = " int_MessageTID ,";
			fieldINT.Add( (int)eMESSAGEDBFIELD.int_MessageTID );
			fieldSTR += " int_MessageType ,";
			fieldINT.Add( (int)eMESSAGEDBFIELD.int_MessageType );
			fieldSTR += " text_String  ";
			fieldINT.Add( (int)eMESSAGEDBFIELD.text_String );

		if ( OpenDB() )
		{
			IDataReader reader =  TemplateDataManager.instance.ReadFullSelectTableToDataReader("Message", fieldSTR);
			if ( reader == null || reader.FieldCount <= 0 )
			{
				CloseDB();
				return false;
			}

			MessageStringData NewTemplateData = null;
			while (reader.Read())
			{
				NewTemplateData = new MessageStringData();
				NewTemplateData.SetDBData( reader, fieldINT ) ;

				// This method never clears the dictionary, so rows are added to whatever it
				// already holds, and a TID loaded earlier wins over the database row.
				if ( MessageTemplateContainer.ContainsKey(NewTemplateData.int_MessageTID) == true )
				{
					Debug.LogError("Find Overlap Key : " + NewTemplateData.int_MessageTID );
					NewTemplateData = null;
				}
				else
					MessageTemplateContainer.Add(NewTemplateData.int_MessageTID, NewTemplateData);
			}

			CloseDB();
		}
		else
			return false;


		// 바이너리 파일로 Custom AssetBundle 폴더에 하나로 만들어 낸다 
		string	SavePath = Application.dataPath + "/CustomAssetBundle/" + Util.GetCurrentDate();
		// The saved file holds the whole dictionary, including any entries loaded before this
		// call, and is written even when the table returned no rows.
		string	FinalSavePath = Util.MakeDiectory( SavePath ) + "Message.gd";
		Debug.LogError( FinalSavePath );
		SaveTemplate( FinalSavePath );

		return true;
	}

	public	bool	LoadTemplate( string FileName )
	{
		if ( !File.Exists(FileName) )
			return false;

		// Clearing first makes the file replace the current table instead of merging with it; a
		// missing file returns false before this point and leaves the table as it was.
		MessageTemplateContainer.Clear();

		FileStream fs = File.OpenRead( FileName );
		if ( fs != null )
		{
			BinaryReader br = new BinaryReader( fs );
			if ( br != null )
			{
				int nHeader = br.ReadInt32();

				// Message Count 
				int nCnt = br.ReadInt32();
				for ( int i = 0; i < nCnt; i++ )
				{
					MessageStringData newTemplate = new MessageStringData();
					newTemplate.LoadData( br );
	
					if ( !MessageTemplateContainer.ContainsKey(newTemplate.int_MessageTID) )
						MessageTemplateContainer.Add( newTemplate.int_MessageTID, newTemplate );
					else
					{
						Debug.LogError("Find Overlap Key : " + newTemplate.int_MessageTID );
						newTemplate = null;
					}
				}

				br.Close();
			}

			fs.Close();
		}

		return true;
	}

	public void	SaveTemplate( string FileName )
	{
		// FileMode.Create replaces any existing file at this path.
		FileStream fs = File.Open( FileName, System.IO.FileMode.Create );
		if ( fs != null )
		{
			BinaryWriter bw = new BinaryWriter( fs );
			if ( bw != null )
			{
				// LoadTemplate reads this header back before the count, so both methods must keep
				// the same sequence.
				int nHeader = 100000;
				bw.Write( nHeader );

				int nCnt = MessageTemplateContainer.Count;
				bw.Write( nCnt );

				foreach (KeyValuePair<int, MessageStringData> message in MessageTemplateContainer)
				{
					MessageStringData Template = message.Value;
					Template.SaveData( bw );
				}

				bw.Close();
			}

			fs.Close();
		}
	}

	public bool OpenDB()
	{
		if ( TemplateDataManager.instance == null )
		{
			Debug.LogError( "TemplateDataManager.instance.SQLITEHANDLER == null" );
			return false;
		}

		if ( TemplateDataManager.instance.SQLITEHANDLER == null )
		{
			Debug.LogError( "TemplateDataManager.instance.SQLITEHANDLER == null" );
			return false;
		}

		TemplateDataManager.instance.SQLITEHANDLER.SetDir("Design");
		TemplateDataManager.instance.SQLITEHANDLER.OpenDB("Message",false);
		return true;
	}

	public void	CloseDB()
	{
		if ( TemplateDataManager.instance == null )
			return;

		TemplateDataManager.instance.SQLITEHANDLER.CloseDB();
	}
	
	void OnApplicationQuit() 
	{
		if ( m_DebugMessage )
			Util.DebugLog("[OnApplicationQuit] TemplateDataManager");

		// After this, the null dictionary makes every Find method return null or an empty string.
		s_instance = null;

		MessageTemplateContainer.Clear();
		MessageTemplateContainer = null;
	}

	/// <summary>
	/// Only the first instance to wake registers itself, so a later instance does not replace
	/// s_instance.
	/// </summary>
	public void Awake() {
		//	싱글톤 콘테이너를 설정한다. 
		if ( null == s_instance )
		{
			s_instance = this;
		}
	}

	void Start () {

	}
}
