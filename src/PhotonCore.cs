/*
 * Keeps one Photon connection object across scene loads, starts the connection, creates or joins
 * rooms, and turns Photon callbacks into state in NetCoreWork and text logs. The callbacks append
 * lines to g_str_Msg0, while Update rebuilds g_str_Msg2 from the room list every frame.
 * g_n_PhotonInit is the shared connection flag: Init connects only while it is 0, a successful
 * connect sets 1, a failed one -1, and a disconnect sets it back to 0. Player ids are the Photon
 * id wrapped in underscores, so id 7 becomes "_7_", and every match against
 * NetCoreWork.g_lis_RoomMember uses that form.
 */
using UnityEngine;

public class PhotonCore : Photon.MonoBehaviour
{
	public	static	string		g_str_Msg0			= string.Empty;
	public	static	string		g_str_Msg1			= string.Empty;
	public	static	string		g_str_Msg2			= string.Empty;
	public	static	string		g_str_GameVersion	= string.Empty;
	/// <summary>
	/// 0 lets Init connect, 1 after OnConnectedToPhoton, -1 after a failed connect; after -1, Init
	/// does nothing until a disconnect resets the flag.
	/// </summary>
	public	static	int			g_n_PhotonInit		;

	int			PlayerConnect		;
	string		gameVersion 		= "v1.0";
	string		g_str_RoomName		= string.Empty;
	string		g_str_PlayerName	= string.Empty;
	/////////////////////////////////////////////////////////////
	float		g_fTime2Refresh;
	/////////////////////////////////////////////////////////////
	void	Awake() 
	{		
		g_str_GameVersion = gameVersion;
		// Keeps this object alive across level loads so the Photon callbacks keep arriving during
		// a race.
		DontDestroyOnLoad(transform.gameObject);
	}
	void	Start () 
	{		
	}
	/////////////////////////////////////////////////////////////
	void	Check_Photon_PlayerList()
	{
		// The sweep runs only when XML_DB.g_lis_GV_I[50].nValue is 25, and then at most once per 3
		// seconds of summed frame time.
		if(XML_DB.g_lis_GV_I[50].nValue != 25)	return;
		g_fTime2Refresh +=	Time.deltaTime;
		if(g_fTime2Refresh	<	3)	return;
		// The timer resets before the connection check, so a client that is offline also waits
		// another full 3 seconds.
		g_fTime2Refresh=	0;
		if(!PhotonNetwork.connected)	return;
		bool	bFound	;
		for(int i=0; i< NetCoreWork.g_lis_RoomMember.Count; i++)
		{
			if(NetCoreWork.g_lis_RoomMember[i].bUse){
				bFound=	false;
				for(int j=0; j<PhotonNetwork.playerList.Length; j++)
				{
					// A used slot counts as present only if its strUID equals some current Photon
					// player's id in the "_id_" form.
					if(NetCoreWork.g_lis_RoomMember[i].strUID == ("_" + PhotonNetwork.playerList[j].ID.ToString() + "_"))
					{
						bFound=	true;
					}
				}
				if(!bFound)
				{
					NetCoreWork.Member_Remove(NetCoreWork.g_lis_RoomMember[i].strUID);
					// Only one missing member is removed per sweep, so with two departed players
					// the second goes 3 seconds later.
					break;
				}
			}
		}
	}
	/////////////////////////////////////////////////////////////
	void	Update () 
	{
		Check_Photon_PlayerList();
		// Rebuilt from scratch each frame, one line per room such as "3/6  RoomName".
		g_str_Msg2 = string.Empty;
		foreach(RoomInfo game in PhotonNetwork.GetRoomList())
		{
			g_str_Msg2 += (game.playerCount +"/"+ game.maxPlayers +"  "+ game.name +"\n"); 
		}
	}
	public	static	void	Init()
	{
		// Does nothing while already connected or after a connect attempt has set the flag to 1 or
		// -1.
		if(!PhotonNetwork.connected && g_n_PhotonInit==0){
			PhotonNetwork.ConnectUsingSettings(g_str_GameVersion);
		}
	}
	public	static	void	CreateRoom(string sRoomName)
	{
		// Creates a visible, open room limited to 6 players.
		PhotonNetwork.CreateRoom(sRoomName, true, true, 6);
	}
	public	static	void	JoinRoom(string sRoomName)
	{
		PhotonNetwork.JoinRoom(sRoomName);
	}
	public	static	void	SendChat(string sMsg)
	{
	}
	/////////////////////////////////////////
	#region netMessage
	/////////////////////////////////////////
	void	OnConnectedToPhoton() 
	{
		g_str_Msg0 += "SupportLogger OnConnectedToPhoton().\n";
		print("SupportLogger OnConnectedToPhoton().");
		// Blocks further Init calls until a disconnect resets the flag.
		g_n_PhotonInit	=	1;
	}
	public void OnFailedToConnectToPhoton(DisconnectCause cause)
	{
		g_str_Msg0 += "SupportLogger OnFailedToConnectToPhoton(" + cause + ").\n";
		g_n_PhotonInit	=	-1;
	}
	/////////////////////////////////////////
	public	void	OnJoinedLobby() 
	{
		g_str_Msg0 += "SupportLogger OnJoinedLobby\n";
	}
	public	void	OnLeftLobby() 
	{
		g_str_Msg0 += "OnLeftLobby\n";
	}
	public	void	OnDisconnectedFromPhoton() 
	{
		g_str_Msg0 += "OnDisconnectedFromPhoton\n";
		print("OnDisconnectedFromPhoton");
		// Resetting to 0 lets Init connect again; NetCoreWork is told the server is down and that
		// this client is no longer the server.
		g_n_PhotonInit	=	0;
		NetCoreWork.g_n_ServerDown = 1;
		NetCoreWork.g_n_Server     = 0;
	}
	public	void	OnJoinedRoom() 
	{
		g_str_Msg0 += "SupportLogger OnJoinedRoom\n";
		g_str_Msg0 += ("PlayerID "+ PhotonNetwork.player.ID +" Name "+ PhotonNetwork.player.name +"\n");
		// Stores this client's own id in the same underscore form the room slots use, so later
		// matches succeed.
		NetCoreWork.g_str_PlayerID =	"_" + PhotonNetwork.player.ID.ToString() + "_";
		NetCoreWork.g_n_Connect2Server	=	1;
	}
	public	void	OnCreatedRoom() 
	{
		g_str_Msg0 += "SupportLogger OnCreatedRoom(" + PhotonNetwork.room + "). " + PhotonNetwork.lobby + " GameServer:" + PhotonNetwork.ServerAddress + "\n";
		NetCoreWork.g_n_ServerInitialized	= 1;
		NetCoreWork.g_n_Server				= 1;
		NetCoreWork.g_str_PlayerID = "_" + PhotonNetwork.player.ID.ToString() + "_";
		// The room creator marks itself as server and host.
		NetCoreWork.BT_SetThisBeHost();
	}
	public	void	OnPhotonCreateRoomFailed() 
	{
		g_str_Msg0 += ("OnPhotonCreateRoomFailed" + "\n");
	}
	public	void	OnLeftRoom() 
	{
		g_str_Msg0 += "SupportLogger OnLeftRoom().\n";
	}
	public	void	OnPhotonPlayerConnected(PhotonPlayer newPlayer) 
	{
		// Every client adds the new player, not only the master client.
		NetCoreWork.Member_Add("_" + newPlayer.ID.ToString() + "_");
		
		g_str_Msg0 += ("Player connected " + newPlayer.ID +" "+ newPlayer.name + "\n");
		if(PhotonNetwork.isMasterClient)
		{
		}
	}
	public	void	OnPhotonPlayerDisconnected(PhotonPlayer otherPlayer) 
	{
		NetCoreWork.Member_Remove("_" + otherPlayer.ID.ToString() + "_");
		NetCoreWork.g_b_ReqUpdate = true;
		// The member is removed from the list first, then NetCoreWork is told the player quit,
		// under the same "_id_" key.
		NetCoreWork.Client_Quit("_" + otherPlayer.ID.ToString() + "_");
		g_str_Msg0 += ("Player disconnected " + otherPlayer.ID +" "+ otherPlayer.name + "\n");
		if(PhotonNetwork.isMasterClient)
		{
		}
	}
	void	OnPhotonSerializeView(PhotonStream stream, PhotonMessageInfo info) 
	{
	}
	public	void	OnMasterClientSwitched(PhotonPlayer newMasterClient)
	{
		g_str_Msg0 += "master client switched\n";
	}
	public	virtual void OnConnectedToMaster()
	{
		g_str_Msg0 += "connected to mater\n";
	}
	public virtual void OnPhotonRandomJoinFailed()
	{
		g_str_Msg0 += "photonradomjoinfailed\n";
	}
	#endregion
	/////////////////////////////////////////
}
