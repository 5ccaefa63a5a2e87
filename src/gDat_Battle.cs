/*
 * Reads one waypoint file from Resources "xml/<g_stWPFileName>" in Start. Each WAYPOINT element
 * becomes a clsWayPoint with centre, left and right points. The results are published through
 * static fields, then g_bLoad_Done is set. The statics are shared with other code: lis_WayPoint is
 * replaced on every Start, and g_lis_gameobj is created once and then cleared each Start.
 */
using UnityEngine;
using System.Collections.Generic;
using System;



public class gDat_Battle : MonoBehaviour {
	
	/// <summary>
	/// One track sample: a centre point, two edge points, and one-fifth steps from the centre
	/// toward each edge with their lengths.
	/// </summary>
	public class clsWayPoint
	{
		public Vector3 v3Centre;
		public Vector3 v3Left;
		public Vector3 v3Right;
		public Vector3 v3Left_Dir;
		public Vector3 v3Right_Dir;
		public float fLen_Left;
		public float fLen_Right;		
	}
	
	public static int ntest;
	
	public int g_nSceneID;
	public static int g_s_nSceneID;
	
	public bool g_bClockWise = true;
	public string g_stWPFileName;
	
	public static string g_st_stWPFileName;
	
	public static bool g_bLoad_Done = false;
	
	public static List<GameObject> g_lis_gameobj;
	
	int g_nGameMode = 1;
	
	public static bool g_b_init;
	
	public static bool g_st_bClockWise = true;
	
	public static List<clsWayPoint> lis_WayPoint;
	
	void Start () {
		g_st_bClockWise = g_bClockWise;
		
		g_st_stWPFileName = g_stWPFileName;
		
		lis_WayPoint = new List<clsWayPoint>();
		
	// The static flag keeps g_lis_gameobj as the same list across later Start calls, which only
	// clear it.
	if(!g_b_init)
	{
		g_lis_gameobj = new List<GameObject>();		
		
		g_b_init = true;	
	}
		
		
		g_lis_gameobj.Clear();
		
		TextAsset textAsset = (TextAsset)Resources.Load("xml/" + g_stWPFileName, typeof(TextAsset));
		
		string xmlString = textAsset.ToString();
		
		XMLInStream stream = new XMLInStream(xmlString);
		
		// The delegate runs once per WAYPOINT element, in document order. The list order is
		// therefore the file's order.
		stream.List("WAYPOINT", delegate (XMLInStream entryStream)
		{
			int nid;
			float x,y,z;
			
			// The ID attribute is read but not used to position the entry.
			entryStream.Attribute("ID", out nid);
			
			entryStream.Attribute("x0", out x);
			entryStream.Attribute("y0", out y);
			entryStream.Attribute("z0", out z);
			
			gDat_Battle.clsWayPoint mwp = new gDat_Battle.clsWayPoint();
			mwp.v3Centre.x = x;
			mwp.v3Centre.y = y;
			mwp.v3Centre.z = z;
		
			float xL, yL, zL;
					
			entryStream.Attribute("x1", out xL);
			entryStream.Attribute("y1", out yL);
			entryStream.Attribute("z1", out zL);
			
			mwp.v3Left.x = xL;
			mwp.v3Left.y = yL;
			mwp.v3Left.z = zL;
			
			entryStream.Attribute("x2", out xL);
			entryStream.Attribute("y2", out yL);
			entryStream.Attribute("z2", out zL);
			
			mwp.v3Right.x = xL;
			mwp.v3Right.y = yL;
			mwp.v3Right.z = zL;
			
			// Each step is one fifth of the offset to the edge point of the opposite name. For
			// example, centre (0,0,0) with v3Left (10,0,0) gives v3Right_Dir (2,0,0) and fLen_Left
			// 2.
			mwp.v3Right_Dir = (mwp.v3Left - mwp.v3Centre) / 5.0f;
			
			mwp.v3Left_Dir = (mwp.v3Right - mwp.v3Centre) / 5.0f;
			mwp.fLen_Right = Vector3.Magnitude(mwp.v3Left_Dir);
			mwp.fLen_Left = Vector3.Magnitude(mwp.v3Right_Dir);
			
			lis_WayPoint.Add(mwp);
			
		});
		
		g_s_nSceneID = g_nSceneID;
		
		// Set last, so code waiting on this flag sees the filled list and scene ID.
		g_bLoad_Done = true;
	
	}
	
}
