// The host's part of the scenes: what the Unity editor would hold for each build index (objects, names, tags,
// components, inspector values and the iGUI designer's widgets), built in code as the game's look-ups need it.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using iGUI;

/// <summary>
/// Program hands Build to Host as the scene builder. Build fills Screens, which Program reads to
/// find and print widgets, and creates the objects the game's scripts look up by name, tag or type.
/// </summary>
public static class Scenes
{
	// Build indices: 0 the splash, 1 the menu, 2.. the tracks (Tracks.cs).
	public static string[] Names()
	{
		// The two fixed scenes come first and the tracks follow, so Tracks.Build recovers track k
		// as index minus two.
		List<string> names = new List<string> { "Welcome", "World" };
		names.AddRange(Tracks.Names);
		return names.ToArray();
	}

	// The screens of the loaded scene: root widget and the widgets by field name.
	public static readonly List<KeyValuePair<iGUIRoot, Dictionary<string, iGUIElement>>> Screens = new List<KeyValuePair<iGUIRoot, Dictionary<string, iGUIElement>>>();

	// Which container holds which widget in the World screen (the designer's hierarchy, as the handlers that
	// switch the containers show it). Widgets not listed hang on the root and are not shown.
	const string WorldTree =
		"container2:button4 button5 button6 button7 button8 button9 button10 button57 button62 button70 button88 button98 button134 label55 label57 image178 image38 image83 image17 image79 image80 image77 image225 image266 image267;" +
		"container1:progressBar2 label101;container3:button19 button20 label2 label3 label51 label52 label62 image14;container4:image30;container5:button21 label99;" +
		"container6:button11 button12 button13 button14 button112 button138 button139;" +
		"container7:button22 button23 button24 button25 button26 button27 button28 button29 button56 button80 button81;" +
		"container9:button33 button34 button50 button51 button52 button53 button129 button130 button131 button132 button133 label8 label9 label10 label11 label12 label173 label174 label175 label176 label177 image6 image7 image8 image245 image246 image247 image248 image249;" +
		"container10:button54 button55 label13 label14 image88 image93 image94;" +
		"container11:button15 button16 button17 button18 button68 button69 label123 image104 image108 image109 image113 image115 image179 image262 image263 intHorizontalSlider1;" +
		"container12:label20 label21 label23 label24 label25 label58;container13:label26 label29 label31 label32;container14:label33 label35 label36 label37;" +
		"container15:container31 container32 button31 button32 button66 button67 label5 label38 label39 label41 label47 label48 label122 image1 image126 image146;container31:button30 button74 image142 image143 image264 image265 intHorizontalSlider2;" +
		"container18:button1 button2;container19:textfield1 button41 label53 label54 label67 image188 image203;" +
		"container20:button42 button43 button44 button45 button46 button47 button48 button49 button58 button59 dropDownList1 scrollView2 label17 label18 label19 label43 label46 label56 image201 image233;scrollView2:image250 label194 label204 image251 label195 label205 image252 label196 label206 image253 label197 label207 image254 label198 label208 image255 label199 label209 image256 label200 label210 image257 label201 label211 image258 label202 label212 image259 label203 label213;" +
		"container21:button35 button36 button37 button38 button39 button40 label118 label125;container22:progressBar1;" +
		"container24:button60 label115 label116;container25:button61 image43 image44 image45 image46 image47 image50 image70 image75 image76;" +
		"container26:button63 button64;container27:button71 button72 button86 label126;container28:button75 button76 button77 button78 image62 image63 label132 label134 label135 label136;" +
		"container29:button82 button83 button85 label128 label129;container30:button87 label141 label142 label143 label144 label145 image90 image91;" +
		"container32:container33 container35 container36 button3 button90 button99 button91 button92 button93 button94 button96 button97;" +
		"container33:button95 image95 image96 image97 image100;" +
		"container35:button100 button101 button102 button103 button104 button142 label150 label153;" +
		"container36:button113 button114 button115 button116 button117 button118 button119 button120 button121 button122 button123 button124 button125 button126 button127 button128 image234 image235 image236 image237 image238 image239 label155 label156 label157;" +
		"container37:button135 button136 button137 label185 label216;container38:button140 button141 label217";

	public static void Build(int n)
	{
		// Cleared first so Program never sees the previous scene's screens; the track branch
		// clears them again in Tracks.Build.
		Screens.Clear();
		if (n == 0)
		{
			Screen<iGUICode_Welcome>("Welcome", "container1:image1");
			return;
		}
		// Every index from 2 up is a track.
		if (n >= 2)
		{
			Tracks.Build(n);
			return;
		}
		// Index 1: the World screen. The assignments below set values that the World screen and
		// related objects read.
		iGUICode_World w = Screen<iGUICode_World>("World", WorldTree);
		w.g_n_PlatformID = 0;
		// GAME_NET_VERSION overrides the network version, which is 100 when unset; a non-numeric
		// value makes int.Parse throw and stops the build.
		w.g_n_NetVersion = int.Parse(Environment.GetEnvironmentVariable("GAME_NET_VERSION") ?? "100");
		w.bgmMusic = w.gameObject.AddComponent<AudioSource>();
		// Eighteen options, each a fresh GUIContent rather than a null slot.
		w.dropDownList1.options = new GUIContent[18];
		for (int i = 0; i < 18; i++)
			w.dropDownList1.options[i] = new GUIContent();
		// These three start hidden.
		w.container38.enabled = w.button29.enabled = w.label57.enabled = false;
		// Two pairs of images share one rect per pair: 120-pixel squares at y 300, one pair at x
		// 40 and the other at x 1120.
		w.image262.rect = w.image264.rect = new Rect(40f, 300f, 120f, 120f);
		w.image263.rect = w.image265.rect = new Rect(1120f, 300f, 120f, 120f);
		w.gameObject.AddComponent<SwipeRecognizer>();
		// Added after World, so Screens holds both roots in that order. Program.Widget searches
		// enabled roots first, then all roots in this order.
		Screen<iGUICode_pelsalia>("pelsalia", Lobby.Tree);
		Add<MainCoreUI>("MainCoreUI");
		// Once reuses an instance that still exists from an earlier load instead of making a
		// second one.
		Once<GlobalParam>("GlobalParam");
		Add<gpic>("gpic");
		NetCoreWork net = Once<NetCoreWork>("NetCoreWork");
		// Added only when missing, since a reused NetCoreWork object may already carry one.
		if (net.GetComponent<NetworkView>() == null)
			net.gameObject.AddComponent<NetworkView>();
		PhotonCore photon = Once<PhotonCore>("PhotonCore");
		// PhotonView and PhotonWork go onto the same object, again only when the view is missing.
		if (photon.GetComponent<PhotonView>() == null)
			photon.gameObject.AddComponent<PhotonView>().gameObject.AddComponent<PhotonWork>();
		Add<welvitra_adv_work>("welvitra_adv_work");
		Add<welvitra_fb_work>("welvitra_fb_work");
		Once<welvitra_iap_work>("welvitra_iap_work");
		Camera cam = Add<Camera>("Main Camera");
		// Tags let look-ups by tag find the camera here and the light below.
		cam.gameObject.tag = "MainCamera";
		cam.gameObject.AddComponent<cam_world>();
		cam.gameObject.AddComponent<RTSCam>();
		Add<Light>("Light").gameObject.tag = "Light";
		// One object per car table row, named Car0, Car1 and so on, tagged with the BaseValue_S
		// string at index 78 plus the row number. Each holds a carSkin (with Opt_Reflect), a
		// Shoot_Missile and a Shoot_Gun child.
		for (int i = 0; i < XML_DB.g_lis_Car.Count; i++)
		{
			GameObject car = new GameObject("Car" + i);
			car.tag = XML_DB.g_lis_BaseValue_S[78].sValue + i;
			Part<carSkin>(car, "carSkin").gameObject.AddComponent<Opt_Reflect>();
			Part<Shoot_Missile>(car, "Shoot_Missile");
			Part<Shoot_Gun>(car, "Shoot_Gun");
		}
	}

	static T Add<T>(string name) where T : Component
	{
		// Each call makes a new root object with the given name.
		return new GameObject(name).AddComponent<T>();
	}

	// Objects that keep themselves across loads (DontDestroyOnLoad) are made on the first load only.
	static T Once<T>(string name) where T : Component
	{
		// Finds any live instance of T whatever its object is called; when none exists, a new one
		// is made.
		T c = (T)UnityEngine.Object.FindObjectOfType(typeof(T));
		return c != null ? c : Add<T>(name);
	}

	static T Part<T>(GameObject parent, string name) where T : Component
	{
		T c = Add<T>(name);
		// Each part carries a Renderer next to T and hangs under the given parent.
		c.gameObject.AddComponent<Renderer>();
		c.transform.parent = parent.transform;
		return c;
	}

	// One screen as the iGUI designer leaves it: the screen's script with its root under it, a child object per
	// widget field, named after the field, with the field linked to it; containers hold what the tree gives them.
	public static T Screen<T>(string name, string tree) where T : MonoBehaviour
	{
		GameObject go = new GameObject(name);
		T screen = go.AddComponent<T>();
		iGUIRoot root = null;
		Dictionary<string, iGUIElement> widgets = new Dictionary<string, iGUIElement>();
		// Every public instance or static field whose type is an iGUIElement kind gets its own
		// object. A static field is set with a null target.
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static))
		{
			if (!typeof(iGUIElement).IsAssignableFrom(f.FieldType))
				continue;
			GameObject wgo = new GameObject(f.Name);
			iGUIElement e = (iGUIElement)wgo.AddComponent(f.FieldType);
			e.variableName = f.Name;
			f.SetValue(f.IsStatic ? null : screen, e);
			// T must declare an iGUIRoot field, because the root is parented below; with several,
			// the last one met is used.
			if (e is iGUIRoot)
				root = (iGUIRoot)e;
			widgets[f.Name] = e;
		}
		root.transform.parent = go.transform;
		// Groups are split by ';', each "container:child child …". A name listed under two
		// containers ends under the last one. Every container named must be a field of T, since
		// its transform is looked up in widgets.
		Dictionary<string, string> parent = new Dictionary<string, string>();
		foreach (string group in tree.Split(';', StringSplitOptions.RemoveEmptyEntries))
		{
			string[] kv = group.Split(':');
			foreach (string child in kv[1].Split(' '))
				parent[child] = kv[0];
		}
		// Each widget is parented straight to its container's object, so nesting such as
		// container4 inside container3 comes out right in any iteration order.
		foreach (KeyValuePair<string, iGUIElement> kv in widgets)
		{
			if (kv.Value != root)
				kv.Value.transform.parent = parent.ContainsKey(kv.Key) ? widgets[parent[kv.Key]].transform : root.transform;
		}
		// Stored with its root, so Program can skip screens whose root is off.
		Screens.Add(new KeyValuePair<iGUIRoot, Dictionary<string, iGUIElement>>(root, widgets));
		return screen;
	}
}
