/*
 * Keeps one persistent component that turns a purchase result string into a server request.
 * AckSuccessPurchase splits the comma-separated data and takes the receipt from field 6 and the
 * transaction from field 7. It Base64-encodes the UTF-8 bytes of the transaction and sends both
 * values in a TiOSPurchase through the network proxy with reliable delivery. FailedPurchase
 * appends a message text and shows it in a one-button box, and ackReConnect opens the reconnect
 * window.
 */
using UnityEngine;
using System;
using System.Text;

public class PurchaseManager : MonoBehaviour
{
	private static PurchaseManager	s_instance	= null;
	/// <summary>
	/// On first use, finds a component in the scene, or logs an error and creates a new object
	/// carrying one.
	/// </summary>
	public static PurchaseManager instance
	{
		get
		{
			if( null == s_instance )
			{
				s_instance	= FindObjectOfType( typeof (PurchaseManager) ) as PurchaseManager;
				
				if( null == s_instance )
				{
					Debug.LogError( "PurchaseManager" );
					
					GameObject obj = new GameObject();
					obj.name = "PurchaseManager";
					s_instance = obj.AddComponent( typeof(PurchaseManager) ) as PurchaseManager;
				}
			}
			return s_instance;
		}
	}
	
	void OnApplicationQuit()
	{
		s_instance			= null;
	}

	void Awake()
	{
		// Only the first instance registers and is kept across scene loads; later instances remain
		// but the getter never returns them.
		if( null == s_instance )
		{
			DontDestroyOnLoad( this );
			s_instance		= this;
		}
	}

	void Start()
	{
	}
	
	void Update()
	{
	}
	
	public void AckSuccessPurchase( string CashData )
	{
		string[] TempDatas = CashData.Split(',');
		// Data with fewer than nine fields is not treated as a purchase, and nothing is sent.
		if(TempDatas.Length < 9)
		{
			//TempDatas.Length 가 작을경우 정상적인 구매가 아니므로 이쪽에 걸린 구매는 무시~
			return;	
		}

		//영수증
		string receiptData = TempDatas[6];
		//트랜잭션 (영수증의 암호화된 데이터)
		string receiptDataEncoded = TempDatas[7];

		string ReceiptData			= receiptData;

		byte[] encodedBytes 		= Encoding.UTF8.GetBytes(receiptDataEncoded);
		string ReceiptDataEncoded	= Convert.ToBase64String(encodedBytes); //base64 인코딩 
		
		TiOSPurchase _IosPurchaseInfo = new TiOSPurchase();
		_IosPurchaseInfo.m_strReceiptData			= ReceiptData;
		_IosPurchaseInfo.m_strReceiptDataEncoded	= ReceiptDataEncoded;
		
		NetworkMng.instance.GameCon.c2sProxy.ReqBuyIosCashItem( Nettention.Proud.HostID.HostID_Server, Nettention.Proud.RmiContext.ReliableSend, _IosPurchaseInfo );
	}
	
	void FailedPurchase( string Text )
	{
		string PassText = Text + MessageStringManager.instance.FindMessageText( 117021 );
		PopupMessage_OneButton( PassText );
		
	}

	void ackReConnect( string flg )
	{
		bool bflg = false;
		
		// Only "0" gives true; any other string, including an empty one, gives false.
		if( flg == "0" )
			bflg = true;
		
		ReConnect.instance.Open(bflg);
	}
	
	void PopupMessage_OneButton( string PopupMsg )
	{
		GUIMessageBoxElementAddMessageString msgboxPacket = new GUIMessageBoxElementAddMessageString();
		
		msgboxPacket.m_Type 			= GUIMessageBox.eBOXTYPE.NORMAL_ONE_BUTTON;
		msgboxPacket.m_DelayTime 		= 0f;
		msgboxPacket.m_TitleMessageID 	= 198212;
		msgboxPacket.m_LeftFuncName 	= "OnNormal_CANCEL";
		msgboxPacket.m_MessageString	= PopupMsg;
		
		NGUIMgr.OpenMessageBox( msgboxPacket );
	}
}
