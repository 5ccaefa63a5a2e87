/*
 * Sends and receives the game's Photon RPCs through one PhotonView held statically for the static
 * send helpers. Send2O_CarInfo and Send2O_CarShoot go to the other clients and carry the sender's
 * id and room slot, NetCoreWork.g_n_ChatRoomSeqID, which NetMsg_Car and NetMsg_Shoot use to find
 * the matching entry in NetCoreWork.g_lis_RoomMember. Send wraps NetMsg2, a protocol coded by the
 * string strA: chat, joins and leaves, slot assignment, track choice, car selection, readiness,
 * race start, quits and results. Start must run before any send, since the view is null until
 * then, and a level load asked for by code "038" is carried out later in Update.
 */
using UnityEngine;

public class PhotonWork : MonoBehaviour
{
	/// <summary>
	/// Static so the static Send helpers can reach it; with several PhotonWork instances, the one
	/// whose Start ran last wins.
	/// </summary>
	static	PhotonView	g_photonView				;		
	
	public	static	string		g_str_Msg0	= string.Empty;
	public	static	string		g_str_Msg1	= string.Empty;
	
	/// <summary>
	/// Set by message "038"; Update clears it when the level load actually starts.
	/// </summary>
	bool	g_b_ReqLoadLevel;
	float	g_f_Time2LoadLevel;
	
	/////////////////////////////////////////
	void Start () 
	{
		g_photonView = transform.GetComponent<PhotonView>();
	}
	
	void Update () 
	{
		// The delay timer only advances on frames where welvitra_adv_work.g_n_BannerShow is not 1,
		// so the load waits while the banner shows.
		if(g_b_ReqLoadLevel && welvitra_adv_work.g_n_BannerShow != 1)
		{
			g_f_Time2LoadLevel	+=	Time.deltaTime;
			// Loads once more than 1 second of such frames has passed, then clears the request so
			// it happens only once.
			if(g_f_Time2LoadLevel>1)
			{
				g_f_Time2LoadLevel=	0;
				g_b_ReqLoadLevel	=	false;
				// g_n_Sel_Track is only changed by message "030", which checks it against
				// XML_DB.g_lis_Scene before storing it.
				Application.LoadLevel(XML_DB.g_lis_Scene[NetCoreWork.g_n_Sel_Track].strLoadScene);
				
			}
		}
	}
		
	/////////////////////////////////////////
	public	static	void	Send2O_CarInfo(int nSID, 
		Vector3 v3ChasePoint, 
		Vector3 v3Velocity,
		Vector3 v3P, Vector3 v3F,Quaternion qRot,
		int nArmor, 
		float	fRollCur, 
		float fRollLerp,
		float fSpeedAllow, 
		float fBrakeRate,
		float fRollAngle,
		float fWingL,
		float fWingR,
		Vector3 v3VelocityAngular
		)
	{
		// The RPC arguments must keep exactly the parameter order of NetMsg_Car: sequence id,
		// chase point, velocity, sender id, room slot, then the pose, armor and flight values.
		g_photonView.RPC("NetMsg_Car", PhotonTargets.Others,nSID, v3ChasePoint, v3Velocity,
					NetCoreWork.g_str_PlayerID ,NetCoreWork.g_n_ChatRoomSeqID, //strPlayer, nRoomPos 			
					v3P, v3F,qRot, nArmor,
					fRollCur, fRollLerp, 
					fSpeedAllow, 
					fBrakeRate,
					fRollAngle,
					fWingL,fWingR,
					v3VelocityAngular
					);	
	}
	public	static	void	Send2O_CarShoot(int nType, 
		int _P0,int _P1,int _P2,int _P3,int _P4)
	{
		// Argument order matches NetMsg_Shoot: sender id, room slot, fire type, then the five fire
		// parameters.
		g_photonView.RPC("NetMsg_Shoot", PhotonTargets.Others, 
					NetCoreWork.g_str_PlayerID ,NetCoreWork.g_n_ChatRoomSeqID, //strPlayer, nRoomPos 
					nType,
					_P0,	_P1,	_P2,_P3,	_P4
					);	
	}	
	public	static	void	Send2O_Traps(int nType, 
					Vector3 v3Pos,Quaternion quaRot)
	{
		// Goes to all clients, the sender included.
		g_photonView.RPC("NetMsg_Traps", PhotonTargets.All, 
			nType,	v3Pos,	quaRot);	
	}
	/////////////////////////////////////////
	public	static	void	Send(int	nMode,
								string		sA,
								string		sB,
								string		sC,
								string		sD
								)
	{	
		// nMode 0 also runs NetMsg2 on the sending client itself; any other value sends only to
		// the other clients.
		if(nMode==0){
			g_photonView.RPC("NetMsg2", PhotonTargets.All, 
				NetCoreWork.g_str_PlayerID ,//strPlayer
				sA,sB,
				sC,
				sD);	
		}
		else{
			g_photonView.RPC("NetMsg2", PhotonTargets.Others, 
				NetCoreWork.g_str_PlayerID ,//strPlayer
				sA,sB,
				sC,
				sD);	
		}
	}	
	#region netMessage
	/////////////////////////////////////////	
	/////////////////////////////////////////
	/////////////////////////////////////////
	/////////////////////////////////////////
	[PunRPC]
	public void NetMsg_Traps(int _Type,Vector3 v3pos,Quaternion qRot) 
	{		

	}
	/////////////////////////////////////////
	[PunRPC]
	public	void	NetMsg_Shoot(string strPlayer, int nRoomPos, int nType, int nP0,int nP1,int nP2,int nP3,int nP4) 
	{
		// Drops the message unless the slot is inside the member list and that slot has both a car
		// object and its car script.
		if( nRoomPos>=0 && nRoomPos<NetCoreWork.g_lis_RoomMember.Count  
			&& NetCoreWork.g_lis_RoomMember[nRoomPos].g_obj!=null 
			 && NetCoreWork.g_lis_RoomMember[nRoomPos].g_scp_RCar2!=null)
			{	
					// Type 2 fires gun 0 or gun 1 as nP0 chooses, passing nP0 to nP2; type 3 fires
					// the missile with all five values; type 4 lays a mine; 12 and any other type
					// do nothing.
					switch(nType)
					{
						case 2:
	if(NetCoreWork.g_lis_RoomMember[nRoomPos].g_scp_RCar2.g_Script_Now_Gun0 != null && nP0==0)	
	NetCoreWork.g_lis_RoomMember[nRoomPos].g_scp_RCar2.g_Script_Now_Gun0.Fire_Start(nP0,nP1,nP2);
	if(NetCoreWork.g_lis_RoomMember[nRoomPos].g_scp_RCar2.g_Script_Now_Gun1 != null  && nP0==1)	
	NetCoreWork.g_lis_RoomMember[nRoomPos].g_scp_RCar2.g_Script_Now_Gun1.Fire_Start(nP0,nP1,nP2);
						break;
						case 3:
							if(NetCoreWork.g_lis_RoomMember[nRoomPos].g_scp_RCar2.g_Script_Now_Missile != null)	
								NetCoreWork.g_lis_RoomMember[nRoomPos].g_scp_RCar2.g_Script_Now_Missile.Fire_Start(nP0,nP1,nP2,nP3,nP4);
						break;
						case 4:
							if(NetCoreWork.g_lis_RoomMember[nRoomPos].g_scp_RCar2.g_Script_Now_Mine != null)	
								NetCoreWork.g_lis_RoomMember[nRoomPos].g_scp_RCar2.g_Script_Now_Mine.Fire_Start();
						break;
						case 12:
						break;
					}		
			}
	}
	/////////////////////////////////////////
	[PunRPC]
	public	void	NetMsg_Car(int nSID, Vector3 v3ChasePoint, Vector3 v3Velocity,
							string strPlayer, int nRoomPos, 
							Vector3 v3Pos, Vector3 v3Forward, Quaternion quaRot,
							int nArmor, 
							float fRollCur,
							float fRollLerp,
							float fSpeedAllow,
							float fBrakeRate,
							float fRollAngle,
							float fWingL,
							float fWingR,
							Vector3 v3VelocityAngular
							) 
	{
		// Only a sequence id above the last accepted one is applied, so late, repeated or
		// out-of-order packets are ignored: after 10, both 9 and 10 are dropped and 11 is taken.
		if( nRoomPos>=0 && nRoomPos<NetCoreWork.g_lis_RoomMember.Count  
			&& NetCoreWork.g_lis_RoomMember[nRoomPos].g_obj!=null 
			 && NetCoreWork.g_lis_RoomMember[nRoomPos].g_scp_RCar2!=null 
			 && nSID>NetCoreWork.g_lis_RoomMember[nRoomPos].g_scp_RCar2.g_nSID)
			{				
					// Stores the new sequence id first so later packets are compared against it.
					NetCoreWork.g_lis_RoomMember[nRoomPos].g_scp_RCar2.g_nSID	= nSID;
					NetCoreWork.g_lis_RoomMember[nRoomPos].g_scp_RCar2.flight.g_v3_ChasePointNet	= v3ChasePoint;
					
					// Rotation, velocities, roll, brake and wing values are copied straight in;
					// position gets its own smoothing below.
					NetCoreWork.g_lis_RoomMember[nRoomPos].g_obj.transform.rotation = quaRot;					
					//////////		
					NetCoreWork.g_lis_RoomMember[nRoomPos].g_scp_RCar2.rigidbody.velocity			= v3Velocity;
					NetCoreWork.g_lis_RoomMember[nRoomPos].g_scp_RCar2.rigidbody.angularVelocity	= v3VelocityAngular;
					NetCoreWork.g_lis_RoomMember[nRoomPos].g_scp_RCar2.flight.g_f_RollCur		=	fRollCur;
					NetCoreWork.g_lis_RoomMember[nRoomPos].g_scp_RCar2.flight.g_f_RollLerp		=	fRollLerp;
					NetCoreWork.g_lis_RoomMember[nRoomPos].g_scp_RCar2.flight.g_f_SpeedAllowRate	=	fSpeedAllow;
					NetCoreWork.g_lis_RoomMember[nRoomPos].g_scp_RCar2.flight.g_f_BrakeAfterRate =	fBrakeRate;
					NetCoreWork.g_lis_RoomMember[nRoomPos].g_scp_RCar2.flight.g_f_RollAngle	=	fRollAngle;
					
					NetCoreWork.g_lis_RoomMember[nRoomPos].g_scp_RCar2.flight.g_fWingRot_L_Angle	=	fWingL;
					NetCoreWork.g_lis_RoomMember[nRoomPos].g_scp_RCar2.flight.g_fWingRot_R_Angle	=	fWingR;
					///////////
			float	fDist	= 	Vector3.Magnitude(NetCoreWork.g_lis_RoomMember[nRoomPos].g_obj.transform.position - v3Pos);					
					NetCoreWork.g_lis_RoomMember[nRoomPos].g_scp_RCar2.g_nArmorDefend	=	nArmor;
					// Armor at or below zero sets off the crash effect only while the car's flight
					// script still allows flying.
					if(NetCoreWork.g_lis_RoomMember[nRoomPos].g_scp_RCar2.g_nArmorDefend	<=0 &&
					NetCoreWork.g_lis_RoomMember[nRoomPos].g_scp_RCar2.flight.g_b_Allow_Flying)
					{
						NetCoreWork.g_lis_RoomMember[nRoomPos].g_scp_RCar2.Effect_Final_Explo_crash();
					}
					// A position error over 1.5 units starts a new smoothing run at rate 0.05, but
					// only once the previous run has reached 1; within 1.5 units and at rate 1 or
					// more, the position is left alone.
					if(fDist>1.5f && NetCoreWork.g_lis_RoomMember[nRoomPos].g_scp_RCar2.g_f_LerpRate >= 1)
							NetCoreWork.g_lis_RoomMember[nRoomPos].g_scp_RCar2.g_f_LerpRate = 0.05f;
					else
					if(NetCoreWork.g_lis_RoomMember[nRoomPos].g_scp_RCar2.g_f_LerpRate < 1)
					{
						// Each packet moves part way toward the sent position, at rates 0.05, 0.15
						// and so on up to 0.85; the packet at 0.95 snaps exactly onto it.
						if(NetCoreWork.g_lis_RoomMember[nRoomPos].g_scp_RCar2.g_f_LerpRate < 0.9f)					
							NetCoreWork.g_lis_RoomMember[nRoomPos].g_obj.transform.position = 
								Vector3.Lerp(NetCoreWork.g_lis_RoomMember[nRoomPos].g_obj.transform.position,
							v3Pos,	NetCoreWork.g_lis_RoomMember[nRoomPos].g_scp_RCar2.g_f_LerpRate);					
						else NetCoreWork.g_lis_RoomMember[nRoomPos].g_obj.transform.position	=	v3Pos;
					
						// After the snap the rate reaches 1.05, which ends the run until the next
						// large error.
						NetCoreWork.g_lis_RoomMember[nRoomPos].g_scp_RCar2.g_f_LerpRate	+=	0.1f;
					}
			
			}
	}
	/////////////////////////////////////////
	[PunRPC]
	public	void	NetMsg2(string strPlayer, string strA, string strB, string strC, string strD) 
	{
		// Codes are compared as exact strings, so "40", "50" and "60" match only in that two-digit
		// form.
		switch(strA)
		{
			case "000":
				// Chat history is slots 0 to 19 with the newest at 0: each entry moves down one,
				// slot 19 is lost, and strC and strD become the new name and message.
				for(int i=19; i>0; i--)
				{
				NetCoreWork.g_lis_ChatMsg[i].strName= NetCoreWork.g_lis_ChatMsg[i-1].strName;
				NetCoreWork.g_lis_ChatMsg[i].strMsg	= NetCoreWork.g_lis_ChatMsg[i-1].strMsg;
				}
				NetCoreWork.g_lis_ChatMsg[0].strName= strC;
				NetCoreWork.g_lis_ChatMsg[0].strMsg	= strD;
				NetCoreWork.g_b_ReqUpdate = true;
			break;
			case "010":	
				// "010" adds member strB and "012" removes it; both ask for a refresh.
				NetCoreWork.Member_Add(strB);
				NetCoreWork.g_b_ReqUpdate = true;
			break;
			case "012":	
				NetCoreWork.Member_Remove(strB);
				NetCoreWork.g_b_ReqUpdate = true;
			break;
			
			case "011":
				// Only the player whose id equals strB, and who holds no slot yet (-1), takes slot
				// int.Parse(strD) and writes its own id and name there.
				if(strB == NetCoreWork.g_str_PlayerID && NetCoreWork.g_n_ChatRoomSeqID == -1)
				{
					NetCoreWork.g_n_ChatRoomSeqID = int.Parse(strD);
					if(NetCoreWork.g_n_ChatRoomSeqID>=0 && NetCoreWork.g_n_ChatRoomSeqID<NetCoreWork.g_lis_RoomMember.Count)
					{
						g_str_Msg1	+= "g_n_ChatRoomSeqID " + NetCoreWork.g_n_ChatRoomSeqID + NetCoreWork.g_str_Name;
						NetCoreWork.g_lis_RoomMember[NetCoreWork.g_n_ChatRoomSeqID].strUID	=	NetCoreWork.g_str_PlayerID;
						NetCoreWork.g_lis_RoomMember[NetCoreWork.g_n_ChatRoomSeqID].strName	=	NetCoreWork.g_str_Name;
						NetCoreWork.g_lis_RoomMember[NetCoreWork.g_n_ChatRoomSeqID].bUse	=	true;
					}
				}
				// Every client that gets "011" replies with "021" to all, sending its id, name and
				// "slot_server", e.g. "2_0" for slot 2 on a client that is not the server; the
				// server also sends the track and its car.
				Send(0,"021",NetCoreWork.g_str_PlayerID,NetCoreWork.g_str_Name,
					NetCoreWork.g_n_ChatRoomSeqID.ToString()+"_"+NetCoreWork.g_n_Server.ToString());
				NetCoreWork.Send2All_MyStatistics();
				NetCoreWork.Send2All_MyStatus();
				if(NetCoreWork.g_n_Server==1)
				{
					NetCoreWork.S2C_Track_Set();
					NetCoreWork.Send2All_MyCar();
				}
				NetCoreWork.g_b_ReqUpdate = true;
			break;
			case "020":
				// For "020", strD is the slot number; int.Parse throws if it is not a number.
				int	nB	=	int.Parse(strD);
				if(nB>=0 && nB <NetCoreWork.g_lis_RoomMember.Count)
				{
					g_str_Msg1	+= strB + strC;
					NetCoreWork.g_lis_RoomMember[nB].strUID	=	strB;
					NetCoreWork.g_lis_RoomMember[nB].strName	=	strC;
					NetCoreWork.g_lis_RoomMember[nB].bUse	=	true;
					// Unless XML_DB.g_lis_GV_I[50].nValue is 25, slot 0 is always made host.
					if(nB == 0 &&  XML_DB.g_lis_GV_I[50].nValue != 25)
					NetCoreWork.g_lis_RoomMember[nB].nHost	=	1;
				}
				// In stage 2 the whole car setup is resent, otherwise only this client's car.
				if(NetCoreWork.g_n_Stage == 2 )	NetCoreWork.Send2All_Car_Set();
				else	NetCoreWork.Send2All_MyCar();
				NetCoreWork.g_b_ReqUpdate = true;
			break;
			case "021":				
				// strD holds "slot_host", e.g. "2_0" gives slot 2 and nHost 0; a value with no
				// underscore makes arr[1] throw.
				string[]	arr	= strD.Split('_');
				nB	=	int.Parse(arr[0]);
				if(nB>=0 && nB <NetCoreWork.g_lis_RoomMember.Count)
				{
					g_str_Msg1	+= strB + strC;
					NetCoreWork.g_lis_RoomMember[nB].strUID	=	strB;
					NetCoreWork.g_lis_RoomMember[nB].strName	=	strC;
					NetCoreWork.g_lis_RoomMember[nB].bUse		=	true;
					NetCoreWork.g_lis_RoomMember[nB].nHost		=	int.Parse(arr[1]);
				if(nB == 0 &&  XML_DB.g_lis_GV_I[50].nValue != 25)
					NetCoreWork.g_lis_RoomMember[nB].nHost	=	1;
				}
				if(NetCoreWork.g_n_Stage == 2 )	NetCoreWork.Send2All_Car_Set();
				else	NetCoreWork.Send2All_MyCar();
				NetCoreWork.g_b_ReqUpdate = true;
			break;
			case "025":
				for(int i=0; i<NetCoreWork.g_lis_RoomMember.Count; i++)
				{
					// "025" stores statistics strB on each used slot owned by the sender.
					if(NetCoreWork.g_lis_RoomMember[i].bUse && NetCoreWork.g_lis_RoomMember[i].strUID==strPlayer)
					{
						NetCoreWork.g_lis_RoomMember[i].strStatistics	=	strB;
					}
				}
				NetCoreWork.g_b_ReqUpdate = true;
			break;
			
			case "030":
				// The track index is only used when it is a valid index into XML_DB.g_lis_Scene,
				// but the lap count from strC is always stored.
				int	nTrack	=	int.Parse(strB);
				if(nTrack>=0 && nTrack<XML_DB.g_lis_Scene.Count)
					NetCoreWork.g_n_Sel_Track	=	nTrack;
				NetCoreWork.g_n_Laps		=	int.Parse(strC);
				NetCoreWork.g_b_ReqUpdate = true;
			break;
			case "035":
				for(int i=0; i<NetCoreWork.g_lis_RoomMember.Count; i++)
				{
					// "035" gives member strB, if still at status 0, its car and equipment and
					// moves it to status 1; only the first match changes.
					if(NetCoreWork.g_lis_RoomMember[i].bUse && NetCoreWork.g_lis_RoomMember[i].strUID==strB
						&& NetCoreWork.g_lis_RoomMember[i].nStatus==0)
					{
						NetCoreWork.g_lis_RoomMember[i].nSelCar	=	int.Parse(strC);
						NetCoreWork.g_lis_RoomMember[i].strEquip	=	strD;
						NetCoreWork.g_lis_RoomMember[i].nStatus	=	1;
						break;
					}
				}				
				NetCoreWork.g_b_ReqUpdate = true;
			break;
			case "036":
				for(int i=0; i<NetCoreWork.g_lis_RoomMember.Count; i++)
				{
					// "036" returns the sender from status 1 to status 0.
					if(NetCoreWork.g_lis_RoomMember[i].bUse && NetCoreWork.g_lis_RoomMember[i].strUID==strPlayer
						&& NetCoreWork.g_lis_RoomMember[i].nStatus==1)
					{
						NetCoreWork.g_lis_RoomMember[i].nStatus	=	0;
						g_str_Msg1 += "*** find ***";
						break;
				}
				}				
				NetCoreWork.g_b_ReqUpdate = true;
			break;
			case "038":
				for(int i=0; i<NetCoreWork.g_lis_RoomMember.Count; i++)
				{
					// "038" clears rank and score on every slot, then moves each used slot at
					// status 1 to status 2.
					NetCoreWork.g_lis_RoomMember[i].nRank	= -1;
					NetCoreWork.g_lis_RoomMember[i].nScore	= 0;
				}
				for(int i=0; i<NetCoreWork.g_lis_RoomMember.Count; i++)
				{
					if(NetCoreWork.g_lis_RoomMember[i].bUse && NetCoreWork.g_lis_RoomMember[i].nStatus==1)
					{
						NetCoreWork.g_lis_RoomMember[i].nStatus	=	2;
					}
				}	
				// Only a client in stage 2 goes on to stage 3, bumps and saves
				// XML_DB.g_lis_GV_I[65], hides the banner and asks Update to load the track.
				if(NetCoreWork.g_n_Stage == 2)				
				{
					NetCoreWork.g_n_OtherGameQuit =0;
					NetCoreWork.g_n_Stage	= 3;
			string sScene = XML_DB.g_lis_Scene[NetCoreWork.g_n_Sel_Track].strLoadScene;
		
								XML_DB.g_lis_GV_I[65].nValue++;
								XML_DB.GV_Save();
					welvitra_adv_work.Act_Hide_Banner();
					g_b_ReqLoadLevel = true;
				}
			break;
			case "40":
				for(int i=0; i<NetCoreWork.g_lis_RoomMember.Count; i++)
				{
					if(NetCoreWork.g_lis_RoomMember[i].bUse && NetCoreWork.g_lis_RoomMember[i].strUID==strPlayer)
					{
						// "40" sets the sender's car from strB, on the first matching slot only.
						NetCoreWork.g_lis_RoomMember[i].nSelCar	=	int.Parse(strB);
						break;
					}
				}
				NetCoreWork.g_b_ReqUpdate = true;
			break;
			case "045":
				for(int i=0; i<NetCoreWork.g_lis_RoomMember.Count; i++)
				{
					if(NetCoreWork.g_lis_RoomMember[i].bUse && NetCoreWork.g_lis_RoomMember[i].strUID==strPlayer)
					{
						// "045" marks the sender ready in game and, unlike most codes, asks for no
						// refresh.
						NetCoreWork.g_lis_RoomMember[i].bInGameReady	=	true;
						break;
					}
				}
			break;
			case "50":
				for(int i=0; i<NetCoreWork.g_lis_RoomMember.Count; i++)
				{
					if(NetCoreWork.g_lis_RoomMember[i].bUse && NetCoreWork.g_lis_RoomMember[i].strUID==strPlayer)
					{
						// strB carries status plus one, so "3" sets status 2; every used slot with
						// the sender's id changes, not only the first.
						nB=	int.Parse(strB);
						NetCoreWork.g_lis_RoomMember[i].nStatus	=	nB-1;
						NetCoreWork.g_lis_RoomMember[i].nSelCar	=	int.Parse(strC);
					}
				}				
				NetCoreWork.g_b_ReqUpdate = true;
			break;
			case "60":
				// "60" takes the countdown value straight from strB.
				NetCoreWork.g_n_CountDown		=	int.Parse(strB);
				
			break;
			case "100":
				// "100" sets g_n_OtherGameQuit to 2 only while the stage is below 10; the sender's
				// slots go back to status 0 in every stage.
				if(NetCoreWork.g_n_Stage< 10)
				NetCoreWork.g_n_OtherGameQuit =2;
				for(int i=0; i<NetCoreWork.g_lis_RoomMember.Count; i++)
				{
					if(NetCoreWork.g_lis_RoomMember[i].bUse && NetCoreWork.g_lis_RoomMember[i].strUID==strPlayer)
					{
						NetCoreWork.g_lis_RoomMember[i].nStatus	=	0;
					}
				}	
				NetCoreWork.g_b_ReqUpdate = true;
			break;
			case "110":
				for(int i=0; i<NetCoreWork.g_lis_RoomMember.Count; i++)
				{
					if(NetCoreWork.g_lis_RoomMember[i].bUse && NetCoreWork.g_lis_RoomMember[i].strUID==strPlayer)
					{
						// "110" records the sender's rank and score from strB and strC.
						NetCoreWork.g_lis_RoomMember[i].nRank	=	int.Parse(strB);
						NetCoreWork.g_lis_RoomMember[i].nScore	=	int.Parse(strC);
					}
				}	
			break;
		}
	}
	#endregion

	/////////////////////////////////////////
}
