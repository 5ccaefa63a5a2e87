// The host's part of the track scenes (build index 2 and up) and of the prefabs (Resources.Load "PreFab/…", "PreFabWeap/…"):
// what the Unity editor would hold, built in code as the game's look-ups need it (objects, names, tags, components, values).
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using UnityEngine;
using iGUI;

public static class Tracks
{
	// Track k (Scene.xml row k, waypoint file WP_k) is build index k + 2.
	public static readonly string[] Names = XML_DB.g_lis_Scene.ConvertAll(s => s.strLoadScene).ToArray();

	// Which container holds which widget of the race HUD (as the code that switches the containers shows it); others hang on the root.
	const string HudTree =
		"container1:button8 button9 button10 button11 button12 button13 button23 button24 button25 button26 button27 button28 " +
		"image2 image3 image4 image5 image8 image9 image11 image12 image13 image14 image15 image16 image17 image18 image19 image20 image21 image22 image23 " +
		"image29 image37 image41 image44 image56 image57 image58 image74 image75 image76 image77 image78 image79 image96 image97 " +
		"label1 label2 label3 label4 label62 label63 label64 progressBar1;" +
		"container2:button3 button4 button5 button16 button18 image27 image28 image33 image34 label5 label6 label7 label8 label17 label18 label22 label23 label28;" +
		"container3:button6 button14 button15 button20 button22 button29 button31 label29 container7;" +
		"container7:button19 image35 image38 image54 image81 image82 image83 image84 image85 image86 label25 label26 label27 label54 label55 label56 label57 label58 label59;" +
		"container5:image67 image68 image69 image70 image71 image72 label39 label40 label41 label42 label43 label44 label45 label46 label47 label48 label49 label50;" +
		"container6:button21 label52;container8:button30";
	const float TrackWidth = 30f;
	const float GridGap = 5f;

	public static void Build(int n)
	{
		int k = n - 2;
		UnityEngine.Random.seed = n;
		Scenes.Screens.Clear();
		iGUICode_Scence0 s0 = Scenes.Screen<iGUICode_Scence0>("Scence0", HudTree);
		s0.bgmMusic = s0.gameObject.AddComponent<AudioSource>();
		s0.label22.enabled = false;
		// The touch controls' places (pixels from the top left): the pad and its ball, brake, boost, gun, missile, mine.
		s0.image96.rect = new Rect(40, 440, 240, 240);
		s0.image97.rect = new Rect(130, 530, 60, 60);
		s0.image41.rect = new Rect(300, 580, 100, 100);
		s0.button10.rect = new Rect(1140, 560, 120, 120);
		s0.button11.rect = new Rect(1010, 560, 120, 120);
		s0.button12.rect = new Rect(1140, 430, 120, 120);
		s0.button13.rect = new Rect(1010, 430, 120, 120);

		gDat_Battle dat = new GameObject("gDat_Battle").AddComponent<gDat_Battle>();
		dat.g_nSceneID = k;
		dat.g_bClockWise = true;
		dat.g_stWPFileName = "WP_" + k;

		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		cam.AddComponent<camfollow>();

		List<Vector3> wp = WayPoints(dat.g_stWPFileName);
		Spline spline = new GameObject("Spline").AddComponent<Spline>();
		spline.autoClose = true;
		for (int i = 0; i < wp.Count; i++)
		{
			GameObject node = new GameObject("Node" + i);
			node.transform.position = wp[i];
			node.transform.parent = spline.transform;
		}
		// Track blocks: a trigger across the track at every waypoint. The grid stands on the second last, so that every
		// jet crosses the last block before the countdown triggers (Time_3..Time_0) on the next four start the race.
		int start = wp.Count - 2;
		for (int i = 0; i < wp.Count; i++)
			Trigger("T0SB_" + i.ToString("000"), wp[i], Dir(wp, i));
		for (int j = 0; j < 4; j++)
		{
			int i = (start + 1 + j) % wp.Count;
			Trigger("Time_" + (3 - j), wp[i], Dir(wp, i));
		}
		Ground(wp);
		// The grid: Pos0 on the second last waypoint, the others behind it, each on its start line (Car_LineID).
		string[] lines = XML_DB.g_lis_Scene[k].Car_LineID.Split('_');
		Vector3 fwd = Dir(wp, start);
		Vector3 right = Vector3.Cross(Vector3.up, fwd).normalized;
		for (int i = 0; i < 6; i++)
		{
			GameObject pos = new GameObject("Pos" + i);
			pos.tag = "Pos" + i;
			float line = i < lines.Length ? float.Parse(lines[i], System.Globalization.CultureInfo.InvariantCulture) : 0f;
			pos.transform.position = wp[start] - fwd * (GridGap * i) + right * line + Vector3.up * 5f;
			pos.transform.rotation = Quaternion.LookRotation(fwd);
		}
	}

	// Pickups off the racing lines, where only a player who steers there meets them; the ground under the track.
	const string Pickups = "SpeedUp Danger HealthUp GetItem";
	const float PickupLine = 10f;

	static void Ground(List<Vector3> wp)
	{
		string[] names = Pickups.Split(' ');
		for (int j = 0; j < names.Length; j++)
		{
			int i = 5 + 3 * j;
			Vector3 fwd = Dir(wp, i);
			GameObject go = new GameObject(names[j]);
			go.transform.position = wp[i] + Vector3.Cross(Vector3.up, fwd).normalized * PickupLine + Vector3.up * 5f;
			go.transform.rotation = Quaternion.LookRotation(fwd);
			go.AddComponent<BoxCollider>().size = new Vector3(4f, 4f, 1f);
		}
		Vector3 lo = wp[0], hi = wp[0];
		foreach (Vector3 p in wp)
		{
			lo = Vector3.Min(lo, p);
			hi = Vector3.Max(hi, p);
		}
		GameObject floor = new GameObject("Floor");
		floor.transform.position = new Vector3((lo.x + hi.x) / 2f, lo.y - 5f, (lo.z + hi.z) / 2f);
		floor.AddComponent<BoxCollider>().size = new Vector3(hi.x - lo.x + 2000f, 10f, hi.z - lo.z + 2000f);
	}

	// Centre points of the waypoint file, in file order (as gDat_Battle reads them).
	static List<Vector3> WayPoints(string file)
	{
		TextAsset ta = (TextAsset)Resources.Load("xml/" + file, typeof(TextAsset));
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(ta.text);
		List<Vector3> list = new List<Vector3>();
		foreach (XmlElement e in doc.GetElementsByTagName("WAYPOINT"))
			list.Add(new Vector3(F(e, "x0"), F(e, "y0"), F(e, "z0")));
		return list;
	}

	static float F(XmlElement e, string name)
	{
		return float.Parse(e.GetAttribute(name), System.Globalization.CultureInfo.InvariantCulture);
	}

	static Vector3 Dir(List<Vector3> wp, int i)
	{
		Vector3 d = wp[(i + 1) % wp.Count] - wp[(i + wp.Count - 1) % wp.Count];
		d.y = 0f;
		return d.normalized;
	}

	static void Trigger(string name, Vector3 at, Vector3 dir)
	{
		GameObject go = new GameObject(name);
		go.transform.position = at + Vector3.up * 5f;
		go.transform.rotation = Quaternion.LookRotation(dir);
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(TrackWidth, TrackWidth, 2f);
		box.isTrigger = true;
	}

	// ---------------------------------------------------------------- prefabs

	public static UnityEngine.Object LoadPrefab(string path)
	{
		string[] p = path.Split('/');
		if (p.Length != 2)
			return null;
		string name = p[1];
		string[] a = name.Split('_');
		if (p[0] == "PreFab")
			return Jet(name);
		if (p[0] != "PreFabWeap")
			return null;
		switch (a[0])
		{
			case "Bullet":
				return Shot<bullet>(name, "", Vector3.one).gameObject;
			case "Missile":
				GameObject m = Shot<Missile>(name, "Missile", new Vector3(0.5f, 0.5f, 1f)).gameObject;
				return m;
			case "Mine":
				return Shot<Mine>(name, "", new Vector3(0.5f, 0.5f, 1f)).gameObject;
			case "Heli":
				return Heli(name);
		}
		return null;
	}

	// A weapon: a moving body (no gravity) with a box, its script, a sound and a hit effect. A bullet homes on a point
	// 0.5 above its target's centre, so its box reaches down to the centre.
	static T Shot<T>(string name, string tag, Vector3 size) where T : MonoBehaviour
	{
		GameObject go = Body(name, size);
		if (tag != "")
			go.tag = tag;
		go.AddComponent<Renderer>();
		go.AddComponent<AudioSource>();
		T t = go.AddComponent<T>();
		GameObject hit = Effect("Hit000");
		typeof(T).GetField("gobj_Hit000").SetValue(t, hit);
		return t;
	}

	static GameObject Body(string name, Vector3 size)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<Rigidbody>().useGravity = false;
		go.AddComponent<BoxCollider>().size = size;
		return go;
	}

	// An effect that plays its sound and removes itself.
	static GameObject Effect(string name)
	{
		GameObject go = new GameObject(name);
		go.AddComponent<AudioSource>();
		go.AddComponent<ParticleSystem>();
		go.AddComponent<Time2Del>();
		return go;
	}

	static GameObject Child(GameObject parent, string name, Vector3 local)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.transform.localPosition = local;
		return go;
	}

	static T Part<T>(GameObject parent, string name, Vector3 local) where T : Component
	{
		GameObject go = Child(parent, name, local);
		go.AddComponent<Renderer>();
		return go.AddComponent<T>();
	}

	static void Flame(GameObject mount)
	{
		Part<FlameSpark>(mount, "FlameSpark", new Vector3(0f, 0f, 1f));
	}

	// The jet: JetAI and its flight system on a body (with gravity, which only a crashed jet feels) with a box, the Body (blink), one mount per gun, launcher and mine level.
	static GameObject Jet(string name)
	{
		GameObject go = Body(name, new Vector3(0.4f, 0.4f, 1.5f));
		go.rigidbody.useGravity = true;
		go.tag = "Player";
		go.AddComponent<AudioSource>();
		Jet_Fight_System flight = go.AddComponent<Jet_Fight_System>();
		flight.wMode = WrapMode.Loop;
		JetAI ai = go.AddComponent<JetAI>();
		ai.flight = flight;
		ai.Effect_Spark = Effect("Effect_Spark");
		ai.Effect_Smoke_Small = Effect("Effect_Smoke_Small");
		ai.Effect_Smoke_Big = Effect("Effect_Smoke_Big");
		ai.Effect_Smoke_Big.AddComponent<followObj>();
		ai.Effect_Final_Explo = Effect("Effect_Final_Explo");
		Part<blink>(go, "Body", Vector3.zero);
		Part<carSkin>(go, "carSkin", Vector3.zero).gameObject.AddComponent<Opt_Reflect>();
		Part<WingTail_L>(go, "WingTail_L", new Vector3(-1f, 0f, -1f));
		Part<WingTail_R>(go, "WingTail_R", new Vector3(1f, 0f, -1f));
		Child(go, "Shadow", Vector3.zero).AddComponent<SwiftShadow>();
		Child(go, "Trail", new Vector3(0f, 0f, -1f)).AddComponent<Xft.XWeaponTrail>();
		Child(go, "Jet_Flame", new Vector3(0f, 0f, -1f)).AddComponent<ParticleSystem>();
		for (int m = 0; m < XML_DB.Get_WeaponDetail_Item_Size(2, 0); m++)
			for (int side = 0; side < 2; side++)
			{
				Shoot_Gun g = Part<Shoot_Gun>(go, "Gun_" + m + "_" + side, new Vector3(side == 0 ? -0.5f : 0.5f, 0f, 0.5f));
				g.g_nModel_ID = m;
				g.g_nGunPosSide = side;
				Flame(g.gameObject);
			}
		for (int m = 0; m < XML_DB.Get_WeaponDetail_Item_Size(0, 0); m++)
		{
			Shoot_Missile s = Part<Shoot_Missile>(go, "Launcher_" + m, new Vector3(0f, -0.3f, 0f));
			s.g_nModel_ID = m;
			Flame(s.gameObject);
		}
		Part<Shoot_Mine>(go, "MineLayer", new Vector3(0f, 0f, -3f));
		return go;
	}

	// The helicopter: Heli on a body with a box, and a gun (Heli_Shoot) on each side.
	static GameObject Heli(string name)
	{
		GameObject go = Body(name, new Vector3(3f, 2f, 4f));
		go.AddComponent<AudioSource>();
		Heli h = go.AddComponent<Heli>();
		h.gobj_Explo = Effect("Heli_Explo");
		GameObject bullet = (GameObject)Resources.Load("PreFabWeap/Bullet_0_0", typeof(GameObject));
		for (int side = 0; side < 2; side++)
		{
			Heli_Shoot g = Part<Heli_Shoot>(go, "Heli_Shoot_" + side, new Vector3(side == 0 ? -1.5f : 1.5f, 0f, 1f));
			g.gobj_Bullet = bullet;
			g.g_nGunPosSide = side;
		}
		return go;
	}
}
