/*
 * Spawns one of four assigned trap prefabs from a key string at a given position and rotation, and
 * packs four strings into a JSON text; the static fields hold a pending request shared by all
 * instances.
 */
using UnityEngine;


public class CreateTraps : MonoBehaviour {
	
	public static bool 			g_b_Allow			= false;
	public static int			g_n_Player_Reach_Block	= 0;
	
	private bool				g_b_run_allow		;
	private int					g_nRunCount			;
	public	GameObject			g_go_traps000		;
	public	GameObject			g_go_traps001		;
	public	GameObject			g_go_traps002		;
	public	GameObject			g_go_traps003		;	
	
	public static bool			g_Net_b_ReqCreate			= false;
	public static string		g_Net_str_Traps				= string.Empty;
	public static Vector3		g_Net_v3_pos 				= Vector3.zero;
	public static Quaternion	g_Net_Qua_Rot				= Quaternion.identity;
	
	void Start () {
	
	}
	
	/// <summary>
	/// Keys "traps000" to "traps003" pick the prefab with the same suffix, and any other key
	/// creates nothing. Each new trap gets a downward force of 100 so it drops at once, which needs
	/// a Rigidbody on the prefab.
	/// </summary>
	void CreateTrapsNet(string _strTrap, Vector3 vPos, Quaternion quaRot){
		switch(_strTrap){
			case "traps000":	GameObject obj_000		= Instantiate(g_go_traps000,vPos,quaRot) as GameObject;
								obj_000.rigidbody.AddForce(Vector3.down * 100);
								break;
			case "traps001":	GameObject obj_001		= Instantiate(g_go_traps001,vPos,quaRot) as GameObject;
								obj_001.rigidbody.AddForce(Vector3.down * 100);
								break;
			case "traps002":	GameObject obj_002		= Instantiate(g_go_traps002,vPos,quaRot) as GameObject;
								obj_002.rigidbody.AddForce(Vector3.down * 100);
								break;
			case "traps003":	GameObject obj_003		= Instantiate(g_go_traps003,vPos,quaRot) as GameObject;
								obj_003.rigidbody.AddForce(Vector3.down * 100);
								break;
		}
	}
	void SendTransform2Other(string _strTraps, Vector3 v3Pos, Quaternion quaRot){
	}
	
	
	public static void Net_Msg_Send_Reliable(string strOut){
	}
	/// <summary>
	/// Builds an object with keys a to d in that order, and End closes it before Serialize produces
	/// the string.
	/// </summary>
	public static string	Convert2JSON(string _a, string _b, string _c, string _d){
		JSONOutStream	JSONNow	= new JSONOutStream();
		JSONNow.Content("a",_a)
				.Content("b",_b)
				.Content("c",_c)
				.Content("d",_d)
				.End();
		return JSONNow.Serialize();
	}
}
