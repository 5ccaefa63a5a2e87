/*
 * Keeps the multiplayer room and race state in static fields and shares it between peers. It uses
 * Unity's legacy networking, with NetworkView RPCs and LAN discovery over UDP multicast. When
 * global value 50 is 25, each send goes to PhotonWork instead. Start builds six room-member slots
 * and twenty chat lines once, and Reset clears them in place for a new session. Setting
 * g_n_WIFI_ConStage to 1 makes this peer host and announce itself; setting it to 11 makes it
 * listen for an announcement and keep retrying the connection. Most messages pass through Send as
 * a code plus three text fields and arrive in NetMsg2, which updates the member slots and raises
 * g_b_ReqUpdate.
 */
using UnityEngine;
using System;
using System.Net;
using System.Net.Sockets;
using System.Collections;
using System.Collections.Generic;
using System.Text;

public class NetCoreWork : MonoBehaviour
{
	#region Value
	/// <summary>
	/// Set to 1 by OnServerInitialized, or by Member_Remove when this peer takes over as host;
	/// Reset puts it back to 0.
	/// </summary>
	public static int g_n_ServerInitialized = 0;
	/// <summary>
	/// Debug logs that only grow: g_str_Msg0 collects discovery and connect progress, and
	/// g_str_Msg1 traces sent and handled messages.
	/// </summary>
	public static string g_str_Msg0=string.Empty;
	public static string g_str_Msg1=string.Empty;
	public static string g_str_Msg2=string.Empty;
	/// <summary>
	/// Built as "_" + Network.player + "_" once hosting or connected. It is the UID stored in
	/// member slots and the sender sent with every NetMsg2.
	/// </summary>
	public static string g_str_PlayerID=string.Empty;
	public static string g_str_Name=string.Empty;
	/// <summary>
	/// One seat in the room, and there are six of them. bUse marks a taken seat and strUID ties it
	/// to a player ID. nStatus is 0 in the room, 1 after "035" (car set), and 2 after "038" (fight
	/// started); "036" and "100" return it to 0.
	/// </summary>
	public class clsRoomMember
	{
		public bool bReqUpdate;
		public bool bUse;
		public int nCarPos;
		public string strUID;
		public string strStatus;
		public string strName;
		public int nHost;
		public int nSelCar;
		public string ParticipantId;
		public int nRunCount;
		public string strEquip;
		public int nStatus;
		
		#region Game
		/// <summary>
		/// Filled in by the race scene. NetMsg_Car and NetMsg_Shoot ignore this seat while either
		/// field is null.
		/// </summary>
		public GameObject g_obj;
		public JetAI g_scp_RCar2;
		
		#endregion
		
		#region Result
		/// <summary>
		/// -1 means not ranked yet. "038" resets it and "110" sets it.
		/// </summary>
		public int nRank;
		public int nScore;
		public string strStatistics;
		public int nGameVersion;
		#endregion
		
		public bool bInGameReady;
	}
	/// <summary>
	/// One chat line. g_lis_ChatMsg holds twenty of them, with index 0 the newest.
	/// </summary>
	public class clsChatMsg
	{
		public string strName;
		public string strMsg;
	}
	/// <summary>
	/// Cached in Start. The static senders use it, so they need Start to have run first.
	/// </summary>
	private static NetworkView g_networkView;
	public static int g_n_Server;
	public static int g_n_Connect2Server;
	/// <summary>
	/// This peer's seat index, or -1 while it has none. The host takes 0 in BT_SetThisBeHost, and a
	/// client gets its seat from "011". While it is -1 and connected, Update keeps resending "010".
	/// </summary>
	public static int g_n_ChatRoomSeqID = -1;
	public static int g_n_ServerDown;
	public static int g_n_Stage;
	public static int g_n_Sel_Car;
	public static int g_n_Sel_Track;
	public static int g_n_CountDown=-1;
	public static int g_n_Laps=1;
	public static int g_n_GameVersion=100;
	public static string g_str_RoomName_Disp=string.Empty;
	public static bool g_b_ReqUpdate;
	public static bool g_b_BattleLaunch;
	public static int g_nRec_Daily_Score_Multi;
	public static int g_nRec_Acc_Score_Multi;
	public static bool g_b_Req_ReadyButtonHide;
	public static int g_Result_Score_Got;
	/// <summary>
	/// Set to 0 when a fight starts, 1 when a member with status 2 is removed, and 2 when "100"
	/// arrives while g_n_Stage is below 10.
	/// </summary>
	public static int g_n_OtherGameQuit;
	#endregion
	
	/// <summary>
	/// Clears connection flags and wipes each slot in place, because the list and its slot objects
	/// are created only once in Start. Calling this before Start would dereference a null list.
	/// nCarPos, nSelCar, nRank and the chat lines are left as they are.
	/// </summary>
	public static void Reset()
	{
		g_n_ServerInitialized = 0;
		g_str_Msg0 = string.Empty;
		g_str_Msg1 = string.Empty;
		g_str_PlayerID = string.Empty;
		g_n_Server = 0;
		g_n_Connect2Server = 0;
		g_n_ChatRoomSeqID = -1;
		g_n_ServerDown = 0;
		g_n_Stage=0;
		g_b_ReqDownloadNewGameVersion=false;
		//walk around static issue
		for(int i=0;i<g_lis_RoomMember.Count;i++)
		{
			g_lis_RoomMember[i].bUse = false;
			g_lis_RoomMember[i].strUID = string.Empty;
			g_lis_RoomMember[i].strName = string.Empty;
			g_lis_RoomMember[i].nHost = 0;
			g_lis_RoomMember[i].strEquip = string.Empty;
			g_lis_RoomMember[i].strStatistics = string.Empty;
			g_lis_RoomMember[i].nGameVersion = 100;
			g_lis_RoomMember[i].nStatus = 0;
			g_lis_RoomMember[i].bInGameReady = false;
		}
	}
	void Awake(){

		// Keeps this object and its NetworkView alive across the scene load that Update triggers.
		DontDestroyOnLoad (this);
	}
	
	#region -------------------------------------------------Initial Function
	void Start()
	{
		// The static flag makes later instances skip setup, so the first set of slots and the
		// first cached NetworkView are kept.
		if(g_b_InitCreate==false)
		{
			g_b_InitCreate=true;
			g_networkView = GetComponent<NetworkView>();	
			
			g_lis_RoomMember = new List<clsRoomMember>();
			
			// Six seats, matching the six connections allowed in WIFI_CreateServer. nCarPos starts
			// as the seat index.
			for(int i=0;i<6;i++)
			{
				clsRoomMember clsA = new clsRoomMember();
				clsA.bReqUpdate = false;
				clsA.bUse = false;
				clsA.nCarPos = i;
				clsA.strName = string.Empty;
				clsA.strUID = string.Empty;
				clsA.strStatus = "Wait";
				clsA.nHost = 0;
				clsA.nSelCar = 0;
				clsA.ParticipantId = "none";
				clsA.nRunCount = 0;
				clsA.strEquip = string.Empty;
				
				clsA.nRank = -1;
				clsA.nScore = 0;
				clsA.strStatistics = string.Empty;
				clsA.nGameVersion=100;
				clsA.bInGameReady = false;
				g_lis_RoomMember.Add(clsA);
			}
			
			g_lis_ChatMsg = new List<clsChatMsg>();
			for(int i=0;i<20;i++)
			{
				clsChatMsg clsA = new clsChatMsg();
				clsA.strMsg = string.Empty;
				clsA.strName = string.Empty;
				
				g_lis_ChatMsg.Add(clsA);
			}
		}
		
	}
	#endregion
	#region Variable
	#region WIFI UDP
	public static bool g_b_InitCreate=false;
	public static int g_n_WIFI_ConStage=0;
	/// <summary>
	/// True after this peer joins the multicast group as a client. Update reads it to drop that
	/// membership.
	/// </summary>
	public bool g_b_WiFIUDP_Join=false;
	public static bool g_b_WiFIUDP_BroadCast=false;
	
	UdpClient udp_client;
	IPEndPoint remote_end;
	/// <summary>
	/// Starts above 60, so the first connected Update sends "010" at once instead of waiting about
	/// a second.
	/// </summary>
	int g_nRunCount=120;
	/// <summary>
	/// A one-shot request that the next Update handles and clears.
	/// </summary>
	public static bool g_b_Req_Del_UDP;
	#endregion
	
	#region BlueTooth
	public static List<clsRoomMember> g_lis_RoomMember;
	public static List<clsChatMsg> g_lis_ChatMsg;
	public static bool g_b_BToothLock=false;
	
	/// <summary>
	/// Set when "038" is handled. Update then loads the track scene after a delay.
	/// </summary>
	bool g_b_ReqLoadLevel;
	float g_f_Time2LoadLevel;
	#endregion
	public static bool g_b_ReqDownloadNewGameVersion;
	#endregion
	#region -------------------------------------------------Do Fixed Update Stuff
	void Update(){
		// Leaves the multicast group if this peer joined as a client. The socket is closed only
		// when global value 50 is 20 and a client exists.
		if(g_b_Req_Del_UDP){
			g_b_Req_Del_UDP=false;
			if(g_b_WiFIUDP_Join){
				g_b_WiFIUDP_Join=false;
				print ("del udp");
				udp_client.DropMulticastGroup(group_address);
				
			}
			if(XML_DB.g_lis_GV_I[50].nValue==20 && udp_client!=null){
				udp_client.Close();
			}			
		}
		// Resends the join request until a "011" reply assigns a seat. The counter goes 120 to
		// 121, which is over 60, so it sends and resets to 0; after that it sends on every 61st
		// frame.
		if(g_n_Connect2Server==1 && g_n_ChatRoomSeqID==-1){
			g_nRunCount++;
			if(g_nRunCount>60){
				g_nRunCount=0;
				Send(0,"010",g_str_PlayerID,string.Empty,string.Empty);
			}
			
		}
		WIFI_Update_Centre();
		
		// The load waits while the banner flag is 1. After that, more than one second of
		// accumulated frame time must pass.
		if(g_b_ReqLoadLevel && welvitra_adv_work.g_n_BannerShow!=1){
			g_f_Time2LoadLevel+=Time.deltaTime;
			if(g_f_Time2LoadLevel>1.0f){
				g_f_Time2LoadLevel=0;
				g_b_ReqLoadLevel=false;
				Application.LoadLevel(XML_DB.g_lis_Scene[g_n_Sel_Track].strLoadScene);
			}
		}
	}
	#region WIFI
	
	void WIFI_Update_Centre(){
		
		// Moving 1 to 2, and 11 to 12, makes each request run once. All other stage values do
		// nothing here.
		if(g_n_WIFI_ConStage==1)
		{
			g_n_WIFI_ConStage=2;
			WIFI_CreateServer();
		}
		else if(g_n_WIFI_ConStage==11)
		{
			g_n_WIFI_ConStage=12;
			WIFI_JoinServer_Auto();
		}
	}
	void WIFI_CreateServer()
	{
		// Allows six connections on server_port without NAT punch-through, then starts the
		// once-per-second announcement.
		Network.InitializeServer(6,server_port,false);
		g_b_WiFIUDP_BroadCast=true;
		StartCoroutine (StartBroadcast());
	}
	
	void WIFI_JoinServer_Auto()
	{
		// Joins the multicast group only the first time, but a new MakeConnection coroutine starts
		// on every call.
		if(g_b_WiFIUDP_Join==false){
			
			remote_end = new IPEndPoint (IPAddress.Any, startup_port);
			udp_client = new UdpClient (remote_end);
			udp_client.JoinMulticastGroup(group_address);
			// receive on any address, and on port startup_port
			udp_client.BeginReceive (ServerLookup, null);
			g_b_WiFIUDP_Join=true;
		}
		StartCoroutine (MakeConnection ());
	}
	IEnumerator<WaitForSeconds> StartBroadcast ()
	{
		// Sends the ASCII "GameServer" packet to the group on startup_port every second until
		// g_b_WiFIUDP_BroadCast becomes false. The listener uses the sender's address, not the
		// packet's contents.
		udp_client = new UdpClient ();
		udp_client.JoinMulticastGroup(group_address);
		remote_end = new IPEndPoint (group_address, startup_port);
		
		while (true) {
			print ("broadcase");
			if(g_b_WiFIUDP_BroadCast==false){
				print ("terminate UDP create room ");
				break;
			}		
			byte[] ping_packet = Encoding.ASCII.GetBytes ("GameServer");
			udp_client.Send(ping_packet, ping_packet.Length, remote_end);
			yield return new WaitForSeconds (1);
		}
	}
	
	/// <summary>
	/// The broadcaster and the listener must agree on this group address and startup_port.
	/// </summary>
	IPAddress group_address = IPAddress.Parse ("224.0.0.224");
	int startup_port = 5100;
	
	// server ip is discovered when the broadcast is found, when
	// no servers are found, sit around waiting for broadcasts
	string server_ip = "none";
	public static int server_port = 5000;
	
	// wait for a startup broadcast to advertise the message server's
	// ip and port, then pass the initial connection response to the
	// connect function.
	void ServerLookup (IAsyncResult ar)
	{
		
		// Runs on a socket callback thread. If the socket was closed, EndReceive throws
		// ObjectDisposedException and the lookup stops quietly.
		byte[] bytes;
		try {
			bytes = udp_client.EndReceive (ar, ref remote_end);
		} catch (ObjectDisposedException) {
			return;
		}
		// The sender's address becomes server_ip, which MakeConnection polls. The port stays at
		// the static server_port, not one read from the packet.
		server_ip = remote_end.Address.ToString ();
		g_str_Msg0+="Server: " + server_ip + "\n";
	}
	
	// after we locate the server ip from the broadcast, use this
	// routine to establish a connection.
	IEnumerator<WaitForSeconds> MakeConnection ()
	{
		// wait until the server ip is found
		while (server_ip == "none")
		{
			// Polls once per frame until ServerLookup has filled in server_ip.
			yield return null;
		}
		
		// then connect to that server using the port reported from the
		// server - keep trying forever until connected
		while (Network.peerType == NetworkPeerType.Disconnected)
		{
			// Tries to connect once per second for as long as the peer is disconnected, logging
			// each result.
			g_str_Msg0+="connecting: " + server_ip + ":" + server_port + "\n";
			NetworkConnectionError conn = Network.Connect(server_ip, server_port);
			g_str_Msg0+="status: " + conn + "\n";
			yield return new WaitForSeconds(1f);
		}
		
	}
	/// <summary>
	/// Called by Unity once the host is up. The host takes seat 0 and announces its statistics.
	/// </summary>
	void OnServerInitialized()
	{
		g_n_ServerInitialized = 1;
		g_n_Server = 1;
		g_str_PlayerID = "_" + Network.player.ToString() + "_";
		BT_SetThisBeHost();
	}
	void OnConnectedToServer()
	{
		g_str_PlayerID = "_" + Network.player.ToString() + "_";
		g_n_Connect2Server = 1;
	}
	void OnPlayerConnected(NetworkPlayer player)
	{
		// Only has an effect on the host, because Member_Add returns unless g_n_Server is 1.
		Member_Add("_" + player.ToString() + "_");
	}
	void OnPlayerDisconnected(NetworkPlayer player)
	{
		// Frees the seat on the host, then broadcasts "012" so every peer frees it too.
		Member_Remove("_" + player.ToString() + "_");
		g_b_ReqUpdate = true;
		Client_Quit("_" + player.ToString() + "_");
	}
	void OnDisconnectedFromServer()
	{
		g_n_ServerDown = 1;
	}
	#endregion
	#endregion
	#region -------------------------------------------------Send/Receive
	/// <summary>
	/// Claims seat 0 as host with this peer's ID and name, then sends "025" statistics to everyone.
	/// </summary>
	public static void BT_SetThisBeHost()
	{
		g_lis_RoomMember[0].nHost=1;
		g_lis_RoomMember[0].strUID=g_str_PlayerID;
		g_lis_RoomMember[0].strName = g_str_Name;
		g_n_ChatRoomSeqID=0;
		g_lis_RoomMember[0].bUse=true;
		Send2All_MyStatistics();
	}
	public static void Send2O_CarInfo(int nSID,Vector3 v3ChasePoint,Vector3 v3Velocity, Vector3 v3P,Vector3 v3F,Quaternion qRot, int nArmor
							, float fRollCur, float fRollLerp, float fSpeedAllow, float fBrakeRate, float fRollAngle
							, float fWingL, float fWingR, Vector3 v3VelocityAngular){
		// Legacy RPCs go only to other peers, and only when at least one connection exists. When
		// global value 50 is 25 the data goes to PhotonWork instead.
		if(XML_DB.g_lis_GV_I[50].nValue!=25){
			if(Network.connections.Length > 0){
				g_networkView.RPC("NetMsg_Car",RPCMode.Others,nSID,v3ChasePoint ,v3Velocity ,g_str_PlayerID,g_n_ChatRoomSeqID,v3P,v3F,qRot,nArmor
						,fRollCur ,fRollLerp ,fSpeedAllow ,fBrakeRate ,fRollAngle
						,fWingL ,fWingR ,v3VelocityAngular);
			}
		}
		else{
			PhotonWork.Send2O_CarInfo(nSID,v3ChasePoint ,v3Velocity ,v3P,v3F,qRot,nArmor
						,fRollCur ,fRollLerp ,fSpeedAllow ,fBrakeRate ,fRollAngle
						,fWingL ,fWingR ,v3VelocityAngular);
		}
		
	}
	public static void Send2O_CarShoot(int nType, int _P0, int _P1, int _P2, int _P3, int _P4)
	{
		if(XML_DB.g_lis_GV_I[50].nValue!=25){
			g_networkView.RPC("NetMsg_Shoot",RPCMode.Others,g_str_PlayerID,g_n_ChatRoomSeqID
								,nType, _P0, _P1, _P2, _P3, _P4);
		}
		else{
			PhotonWork.Send2O_CarShoot(nType, _P0, _P1, _P2, _P3, _P4);
		}
	}
	public static void Send2O_Traps(int nType, Vector3 v3Pos, Quaternion quaRot){
		if(XML_DB.g_lis_GV_I[50].nValue!=25){
			// Sent to the server only, not to the other clients.
			g_networkView.RPC("NetMsg_Traps",RPCMode.Server,nType,v3Pos,quaRot);
		}
		else{
			PhotonWork.Send2O_Traps(nType,v3Pos,quaRot);
		}
	}
	
	[RPC] 
	public void NetMsg_Traps(int _Type, Vector3 v3pos, Quaternion qRot){
		 
	}
	[RPC] 
	public void NetMsg_Shoot (string strPlayer, int nRoomPos
								,int nType, int nP0, int nP1, int nP2, int nP3, int nP4) {
		// Ignores out-of-range seats and seats whose car isn't spawned. Type 2 uses nP0 to pick
		// gun 0 or gun 1, 3 fires the missile and 4 drops the mine; 12 and any other type do
		// nothing.
		if(nRoomPos>=0 && nRoomPos<g_lis_RoomMember.Count 
				&& g_lis_RoomMember[nRoomPos].g_obj!=null && g_lis_RoomMember[nRoomPos].g_scp_RCar2!=null){
			
			switch(nType){
			case 2:
				if(g_lis_RoomMember[nRoomPos].g_scp_RCar2.g_Script_Now_Gun0!=null && nP0==0){
					g_lis_RoomMember[nRoomPos].g_scp_RCar2.g_Script_Now_Gun0.Fire_Start (nP0, nP1, nP2);
				}
				if(g_lis_RoomMember[nRoomPos].g_scp_RCar2.g_Script_Now_Gun1!=null && nP0==1){
					g_lis_RoomMember[nRoomPos].g_scp_RCar2.g_Script_Now_Gun1.Fire_Start (nP0, nP1, nP2);
				}
				break;		
			case 3:
				if(g_lis_RoomMember[nRoomPos].g_scp_RCar2.g_Script_Now_Missile!=null){
					g_lis_RoomMember[nRoomPos].g_scp_RCar2.g_Script_Now_Missile.Fire_Start (nP0, nP1, nP2, nP3, nP4);
				}
				break;		
			case 4:
				
				if(g_lis_RoomMember[nRoomPos].g_scp_RCar2.g_Script_Now_Mine!=null){
					g_lis_RoomMember[nRoomPos].g_scp_RCar2.g_Script_Now_Mine.Fire_Start ();
				}
				break;
			//number multi launch and with difference direction should not spectator
			case 12:
				break;
			}
		}
	}
	[RPC] 
	public void NetMsg_Car (int nSID, Vector3 v3ChasePoint, Vector3 v3Velocity ,string strPlayer, int nRoomPos, Vector3 v3Pos, Vector3 v3Forward
							,  Quaternion quaRot, int nArmor
							, float fRollCur, float fRollLerp, float fSpeedAllow, float fBrakeRate, float fRollAngle
							, float fWingL, float fWingR, Vector3 v3VelocityAngular) {
		if(nRoomPos>=0 && nRoomPos<g_lis_RoomMember.Count 
			&& g_lis_RoomMember[nRoomPos].g_obj!=null && g_lis_RoomMember[nRoomPos].g_scp_RCar2!=null){ 
			// Applies only packets whose sequence is higher than the last one applied, so late or
			// duplicated updates are dropped.
			if(nSID>g_lis_RoomMember[nRoomPos].g_scp_RCar2.g_nSID){
				g_lis_RoomMember[nRoomPos].g_scp_RCar2.g_nSID = nSID;
				g_lis_RoomMember[nRoomPos].g_scp_RCar2.flight.g_v3_ChasePointNet = v3ChasePoint;
				
				g_lis_RoomMember[nRoomPos].g_obj.transform.rotation = quaRot;
				g_lis_RoomMember[nRoomPos].g_scp_RCar2.rigidbody.velocity = v3Velocity;
				g_lis_RoomMember[nRoomPos].g_scp_RCar2.rigidbody.angularVelocity = v3VelocityAngular;
				g_lis_RoomMember[nRoomPos].g_scp_RCar2.flight.g_f_RollCur = fRollCur;
				g_lis_RoomMember[nRoomPos].g_scp_RCar2.flight.g_f_RollLerp = fRollLerp;
				g_lis_RoomMember[nRoomPos].g_scp_RCar2.flight.g_f_SpeedAllowRate = fSpeedAllow;
				g_lis_RoomMember[nRoomPos].g_scp_RCar2.flight.g_f_BrakeAfterRate = fBrakeRate;
				g_lis_RoomMember[nRoomPos].g_scp_RCar2.flight.g_f_RollAngle = fRollAngle;
				g_lis_RoomMember[nRoomPos].g_scp_RCar2.flight.g_fWingRot_L_Angle = fWingL;
				g_lis_RoomMember[nRoomPos].g_scp_RCar2.flight.g_fWingRot_R_Angle = fWingR;
				
				float fDis = Vector3.Magnitude(g_lis_RoomMember[nRoomPos].g_obj.transform.position-v3Pos);
				g_lis_RoomMember[nRoomPos].g_scp_RCar2.g_nArmorDefend = nArmor;
				// Armor at or below zero while flying is allowed triggers the crash explosion.
				if(g_lis_RoomMember[nRoomPos].g_scp_RCar2.g_nArmorDefend<=0 
						&& g_lis_RoomMember[nRoomPos].g_scp_RCar2.flight.g_b_Allow_Flying){
					g_lis_RoomMember[nRoomPos].g_scp_RCar2.Effect_Final_Explo_crash();
				}
				// Position correction: once the drift passes 1.5 while no blend is running, the
				// rate restarts at 0.05. Each later packet lerps and adds 0.1, so 0.05, 0.15 …
				// 0.85 blend, 0.95 snaps to v3Pos, and 1.05 ends the blend. With a drift of 1.5 or
				// less and no blend running, the position is left alone.
				if(fDis>1.5f && g_lis_RoomMember[nRoomPos].g_scp_RCar2.g_f_LerpRate>=1.0f){
					g_lis_RoomMember[nRoomPos].g_scp_RCar2.g_f_LerpRate=0.05f;
				}
				else if(g_lis_RoomMember[nRoomPos].g_scp_RCar2.g_f_LerpRate<1.0f){
					if(g_lis_RoomMember[nRoomPos].g_scp_RCar2.g_f_LerpRate<0.9f){
						g_lis_RoomMember[nRoomPos].g_obj.transform.position = Vector3.Lerp(g_lis_RoomMember[nRoomPos].g_obj.transform.position
													,v3Pos,g_lis_RoomMember[nRoomPos].g_scp_RCar2.g_f_LerpRate);
					}
					else{
						g_lis_RoomMember[nRoomPos].g_obj.transform.position = v3Pos;
					}
					g_lis_RoomMember[nRoomPos].g_scp_RCar2.g_f_LerpRate+=0.1f;
				}
				
			}
		}
		
		
	}
	
	/// <summary>
	/// Mode 0 uses RPCMode.All, so the sender's own NetMsg2 also runs. Any other mode reaches only
	/// the other peers.
	/// </summary>
	public static void Send(int nMode,string sA, string sB, string sC, string sD){
		if(XML_DB.g_lis_GV_I[50].nValue!=25){
			g_str_Msg1+="eee"+sA+"\n";
			if(nMode==0){
				g_networkView.RPC("NetMsg2",RPCMode.All,g_str_PlayerID,sA,sB, sC, sD);
			}
			else{
				g_networkView.RPC("NetMsg2",RPCMode.Others,g_str_PlayerID,sA,sB, sC, sD);
			}
		}
		else{
			g_str_Msg1+="ccc"+sA+"\n";
			PhotonWork.Send(nMode,sA, sB, sC, sD);
		}
	}
	
	/// <summary>
	/// Only the host seats players. A UID that is already seated is ignored. Otherwise the first
	/// free seat gets status 0 and "011" announces it, with the seat index in the last field. If
	/// all six seats are taken nothing is sent, and the joiner keeps retrying "010".
	/// </summary>
	public static void Member_Add(string strUID)
	{
		if(g_n_Server!=1)
		{
			return;
		}
		g_str_Msg1+="MAstrB  "+strUID;
		
		int i=0;
		bool bHaveRoom=false;
		for(i=0;i<g_lis_RoomMember.Count;i++)
		{
			if(g_lis_RoomMember[i].bUse==true && g_lis_RoomMember[i].strUID == strUID)
			{
				bHaveRoom=true;
				break;			
			}
		}
		if(bHaveRoom==false)
		{
			for(i=0;i<g_lis_RoomMember.Count;i++)
			{
				if(g_lis_RoomMember[i].bUse==false)
				{
					g_lis_RoomMember[i].bUse=true;
					g_lis_RoomMember[i].strUID=strUID;
					g_lis_RoomMember[i].nStatus=0;
					Send(0,"011",strUID,string.Empty,i.ToString());
					
					break;
				}
			}
		}
	}
	public static void Client_Quit(string strUID){
		Send(0,"012",strUID,string.Empty,string.Empty);
	}
	public static void S2A_CountDown(int nCountDown)
	{
		Send(0,"60",nCountDown.ToString(),string.Empty,string.Empty);
	}
	public static void S2C_Track_Set()
	{
		// Mode 1, so only the other peers apply the track and lap count.
		Send(1,"030",g_n_Sel_Track.ToString(),g_n_Laps.ToString(),string.Empty);
	}
	 
	public static void Send2AllFight()
	{
		// Clears the quit flag before "038" starts the fight on every peer.
		g_n_OtherGameQuit = 0;
		Send(0,"038",string.Empty,string.Empty,string.Empty);
	}
	public static void Send2All_notReady()
	{
		Send(0,"036",string.Empty,string.Empty,string.Empty);
	}
	public static void Send2All_Car_Set()
	{
		// Payload for g_n_Sel_Car = 3 looks like "3_color_engine_…_mine_": the car index, color,
		// six upgrade levels and six weapon levels, each followed by "_". The car index is also
		// sent on its own in the third field.
		g_n_Stage=2; //Force to set to Game
		string str = g_n_Sel_Car.ToString()+"_";
		str+=XML_DB.lis_CarData[g_n_Sel_Car].nColor.ToString()+"_";
		str+=XML_DB.lis_CarData[g_n_Sel_Car].nL_Engine.ToString()+"_";
		str+=XML_DB.lis_CarData[g_n_Sel_Car].nL_Turbo.ToString()+"_";
		str+=XML_DB.lis_CarData[g_n_Sel_Car].nL_Gears.ToString()+"_";
		str+=XML_DB.lis_CarData[g_n_Sel_Car].nL_Wheels.ToString()+"_";
		str+=XML_DB.lis_CarData[g_n_Sel_Car].nL_Brake.ToString()+"_";
		str+=XML_DB.lis_CarData[g_n_Sel_Car].nL_Susp.ToString()+"_";
		str+=XML_DB.lis_CarData[g_n_Sel_Car].nWD_L_Launcher.ToString()+"_";
		str+=XML_DB.lis_CarData[g_n_Sel_Car].nWD_L_Rocket_SRKM_Ground.ToString()+"_";
		str+=XML_DB.lis_CarData[g_n_Sel_Car].nWD_L_Rocket_SRKM_Sky.ToString()+"_";
		str+=XML_DB.lis_CarData[g_n_Sel_Car].nWD_L_Rocket_LRKM_Ground.ToString()+"_";
		
		str+=XML_DB.lis_CarData[g_n_Sel_Car].nWD_L_Gun.ToString()+"_";
		str+=XML_DB.lis_CarData[g_n_Sel_Car].nWD_L_Mine.ToString()+"_";
		Send(0,"035",g_str_PlayerID,g_n_Sel_Car.ToString(),str);
	}
	public static void Send2All_InGameReady(){
		Send(0,"045",string.Empty,string.Empty,string.Empty);
	}
	
	public static void Member_Remove(string strUID)
	{
		g_str_Msg1+="MRstrB  "+strUID+"\n";
		int i;
		int nRemoveID=-1;
		bool bRemoveHost=false;
		// Frees only the first seat that matches, marking nCarPos -1. If that member had status 2,
		// the other-quit flag is raised.
		for(i=0;i<g_lis_RoomMember.Count;i++)
		{
			if(g_lis_RoomMember[i].bUse==true && g_lis_RoomMember[i].strUID == strUID)
			{	
				if(g_lis_RoomMember[i].nHost==1){
					nRemoveID=i;
					bRemoveHost=true;
					print ("removeid "+nRemoveID+" bhost "+bRemoveHost);
				}
				if(g_lis_RoomMember[i].nStatus==2){
					//play game, they quit, send notification to clients
					g_n_OtherGameQuit=1;
				}
				
				g_lis_RoomMember[i].bUse=false;
				g_lis_RoomMember[i].nCarPos=-1;
				g_lis_RoomMember[i].strUID=string.Empty;
				g_lis_RoomMember[i].strName = string.Empty;
				g_lis_RoomMember[i].nHost=0;
				break;			
			}
		}
		
		// Host migration runs only when global value 50 is 25. The first used seat after the
		// removed host's index takes over, wrapping to the start if needed; if host 0 leaves with
		// seats 2 and 4 used, seat 2 becomes host. If that seat is this peer, it becomes the
		// server.
		if(XML_DB.g_lis_GV_I[50].nValue==25 && nRemoveID!=-1 && bRemoveHost==true){
			print ("finding host");
			bool bHaveHost=false;
			for(i=nRemoveID+1;i<g_lis_RoomMember.Count;i++)
			{
				if(g_lis_RoomMember[i].bUse==true){
					g_lis_RoomMember[i].nHost=1;
					if(g_lis_RoomMember[i].strUID == g_str_PlayerID){
						g_n_Server=1;
						g_n_ServerInitialized=1;
						print ("you are host a");
					}
					bHaveHost=true;
					break;			
				}
			}
			if(bHaveHost==false){
				for(i=0;i<g_lis_RoomMember.Count;i++)
				{
					if(g_lis_RoomMember[i].bUse==true){
						g_lis_RoomMember[i].nHost=1;
						bHaveHost=true;
						if(g_lis_RoomMember[i].strUID == g_str_PlayerID){
							g_n_Server=1;
							g_n_ServerInitialized=1;
							print ("you are host b");
						}
						break;			
					}
				}
			}
		}
	}
	public static void Send_Chat_Msg(string strChat)
	{
		// The sender's name goes in the third field and the text in the fourth.
		Send(0,"000",string.Empty,g_str_Name,strChat);
	}
	public static void Send2All_Back2ChatRoom_UnfinishedGame(){
		Send(0,"100",string.Empty,string.Empty,string.Empty);
	}
	
	public static void Send2All_MyStatus()
	{
		// Mode 1. Receivers store g_n_Stage minus 1 as this member's nStatus, so stage 2 becomes
		// status 1.
		Send(1,"50",g_n_Stage.ToString(),g_n_Sel_Car.ToString(),string.Empty);
	}
	public static void Send2All_MyCar()
	{
		Send(0,"40",g_n_Sel_Car.ToString(),string.Empty,string.Empty);
		
	}
	public static void Send2All_MyStatistics()
	{
		// Six global values (62 to 67) and the game version, joined by "_", for example
		// "a_b_c_d_e_f_100".
		string str = XML_DB.g_lis_GV_I[62].nValue.ToString();
		str+="_"+XML_DB.g_lis_GV_I[63].nValue.ToString();
		str+="_"+XML_DB.g_lis_GV_I[64].nValue.ToString();
		str+="_"+XML_DB.g_lis_GV_I[65].nValue.ToString();
		str+="_"+XML_DB.g_lis_GV_I[66].nValue.ToString();
		str+="_"+XML_DB.g_lis_GV_I[67].nValue.ToString();
		str+="_"+g_n_GameVersion.ToString();
		
		Send(0,"025",str,string.Empty,string.Empty);
	}
	
	[RPC] 
	public void NetMsg2 (string strPlayer, string strA, string strB, string strC, string strD) {
		int i;
		switch(strA)
		{
		case "000":
			// Shifts every line down one place, dropping index 19, so the new line lands at 0.
			for(i=19;i>0;i--)
			{
				g_lis_ChatMsg[i].strName=g_lis_ChatMsg[i-1].strName;
				g_lis_ChatMsg[i].strMsg=g_lis_ChatMsg[i-1].strMsg;
			}
			g_lis_ChatMsg[0].strName=strC;
			g_lis_ChatMsg[0].strMsg=strD;
			
			g_b_ReqUpdate=true;
			break;
			
		#region ---------------------Room
		case "010":
			// Only the host acts on this, because Member_Add returns on clients.
			Member_Add(strB);
			g_b_ReqUpdate=true;
			break;
		case "012":
			Member_Remove(strB);
			g_b_ReqUpdate=true;
			break;
		case "011":
			// Only the addressed peer that still has no seat takes the index from strD, and
			// int.Parse throws if strD is not a number. Every receiver then re-announces its seat,
			// statistics and status, so the newcomer learns about existing members.
			if(strB==g_str_PlayerID && g_n_ChatRoomSeqID==-1)
			{
				g_n_ChatRoomSeqID = int.Parse (strD);
				if(g_n_ChatRoomSeqID>=0 && g_n_ChatRoomSeqID<g_lis_RoomMember.Count)
				{
					g_str_Msg1+="g_n_ChatRoomSeqID "+g_n_ChatRoomSeqID+g_str_Name;
					g_lis_RoomMember[g_n_ChatRoomSeqID].strUID=g_str_PlayerID;
					g_lis_RoomMember[g_n_ChatRoomSeqID].strName = g_str_Name;
					g_lis_RoomMember[g_n_ChatRoomSeqID].bUse=true;
				}
			}
			Send(0,"020",g_str_PlayerID,g_str_Name,g_n_ChatRoomSeqID.ToString());
			Send2All_MyStatistics();
			Send2All_MyStatus();
			
			if(g_n_Server==1)
			{
				S2C_Track_Set();
				Send2All_MyCar();
			}
			g_b_ReqUpdate=true;
			break;
		case "020":
			// Stores the announced member at index strD. Seat 0 is marked host unless global value
			// 50 is 25. The reply is "035" or "40", never another "020", so the exchange stops
			// here.
			i = int.Parse (strD);
			if(i>=0 && i<g_lis_RoomMember.Count)
			{
				g_str_Msg1+=strB+strC;
				g_lis_RoomMember[i].strUID=strB;
				g_lis_RoomMember[i].strName = strC;
				g_lis_RoomMember[i].bUse=true;
				
				if(i==0 && XML_DB.g_lis_GV_I[50].nValue!=25){
					g_lis_RoomMember[i].nHost=1;
				}
				
			}
			if(g_n_Stage==2)
			{
				Send2All_Car_Set();
			}
			else
			{
				Send2All_MyCar();
			}
			g_b_ReqUpdate=true;
			break;
		case "025":
			for(i=0;i<g_lis_RoomMember.Count;i++){
				if(g_lis_RoomMember[i].bUse && g_lis_RoomMember[i].strUID==strPlayer){
					g_lis_RoomMember[i].strStatistics = strB;
				}
			}
			g_b_ReqUpdate=true;
			break;
		#endregion
		case "030":
			//set Track
			int nTrack;
			int nLaps;
			// The track is accepted only if it is inside the scene list. Any integer is accepted
			// for laps.
			if(int.TryParse (strB, out nTrack) && nTrack>=0 && nTrack<XML_DB.g_lis_Scene.Count){
				g_n_Sel_Track = nTrack;
			}
			if(int.TryParse (strC, out nLaps)){
				g_n_Laps = nLaps;
			}
			g_b_ReqUpdate=true;
			break;
		
		#region -------------------Ready Matched & Fight
		case "035":
			
			for(i=0;i<g_lis_RoomMember.Count;i++)
			{
				// Only a member at status 0 moves to ready (1) and gets their car and equipment
				// string.
				if(g_lis_RoomMember[i].bUse==true && g_lis_RoomMember[i].strUID == strB && g_lis_RoomMember[i].nStatus==0){
					g_lis_RoomMember[i].nSelCar=int.Parse(strC);
					g_lis_RoomMember[i].strEquip = strD;
					g_lis_RoomMember[i].nStatus=1;
					break;			
				}
			}
			g_b_ReqUpdate=true;
			break;
		
		case "036":
			//not ready status
			g_str_Msg1+=strD+"\n";
			for(i=0;i<g_lis_RoomMember.Count;i++){
				if(g_lis_RoomMember[i].bUse && g_lis_RoomMember[i].strUID==strPlayer && g_lis_RoomMember[i].nStatus==1){
					g_lis_RoomMember[i].nStatus=0;
					break;
				}
			}
			g_b_ReqUpdate=true;
			break;
		case "038":
			
			//if started reset all member score first
			for(i=0;i<g_lis_RoomMember.Count;i++){
				g_lis_RoomMember[i].nRank=-1;
				g_lis_RoomMember[i].nScore=0;
			}
			
			for(i=0;i<g_lis_RoomMember.Count;i++){
				if(g_lis_RoomMember[i].bUse && g_lis_RoomMember[i].nStatus==1){
					g_lis_RoomMember[i].nStatus=2;
					
				}
			}
			if(g_n_Stage==2){
				//for Scene, to indicat othe game stop
				g_n_OtherGameQuit=0;
				g_n_Stage=3;
				string strLoad = XML_DB.g_lis_Scene[g_n_Sel_Track].strLoadScene;
				XML_DB.g_lis_GV_I[62].nValue++;
				XML_DB.GV_Save();
				
				welvitra_adv_work.Act_Hide_Banner();
				g_b_ReqLoadLevel=true;
			}
			break;
		case "40":
			for(i=0;i<g_lis_RoomMember.Count;i++)
			{
				if(g_lis_RoomMember[i].bUse==true && g_lis_RoomMember[i].strUID == strPlayer)
				{
					g_lis_RoomMember[i].nSelCar=int.Parse(strB);
					break;			
				}
			}
			g_b_ReqUpdate=true;
			break;
		
		case "045":
			//Player uid
			for(i=0;i<g_lis_RoomMember.Count;i++)
			{
				if(g_lis_RoomMember[i].bUse==true && g_lis_RoomMember[i].strUID == strPlayer){
					g_lis_RoomMember[i].bInGameReady=true;
					break;			
				}
			}
			break;
		
		#endregion
		#region -------------------Reconnect
		case "50":
			for(i=0;i<g_lis_RoomMember.Count;i++)
			{
				if(g_lis_RoomMember[i].bUse && g_lis_RoomMember[i].strUID == strPlayer)
				{
					int nStatus = int.Parse(strB);
					// No break, so every matching slot takes status stage - 1 and the car index.
					g_lis_RoomMember[i].nStatus=nStatus-1;
					g_lis_RoomMember[i].nSelCar=int.Parse(strC);
				}
			}
			g_b_ReqUpdate=true;
			break;
		
		#endregion
		#region -------------------PreGame
		case "60":
			//count down
			g_n_CountDown = int.Parse(strB);
			break;
		
		case "100":
			//Back to Chat Room, unfinished game
			if(g_n_Stage<10){
				g_n_OtherGameQuit=2;
			}
			for(i=0;i<g_lis_RoomMember.Count;i++){
				if(g_lis_RoomMember[i].bUse && g_lis_RoomMember[i].strUID==strPlayer){
					g_lis_RoomMember[i].nStatus=0;
					
				}
			}
			g_b_ReqUpdate=true;
			break;
		#endregion
		#region Result
		case "110":
			//s->c
			//ranking and score 
			for(i=0;i<g_lis_RoomMember.Count;i++){
				// Stores the sender's rank and score from the second and third fields.
				if(g_lis_RoomMember[i].bUse && g_lis_RoomMember[i].strUID==strPlayer){
					g_lis_RoomMember[i].nRank = int.Parse(strB);
					g_lis_RoomMember[i].nScore = int.Parse(strC);
				}
			}
			break;
		#endregion
		}
		
	}
	#endregion
}
