/*
 * Keeps a list of picture entries, each with an image, slot numbers and per-platform links, in
 * static state that other code queries. On the first Update it loads the saved list, starts
 * reloading images, then posts its version number to a server. A reply with newer data is merged
 * by ID and triggers image downloads or local loads. Coroutines and the merge raise g_b_req_Save
 * and g_b_req_UI_Update. Update turns each save request into one write of the whole list as an
 * '@'-joined string.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.IO;


public class gpic : MonoBehaviour {
	
	/// <summary>
	/// Prefix of both save keys, GPIC for the list and GPICVER for the version.
	/// </summary>
	private string g_str_SaveFile = "ACR.DAT?tag=";
	private string g_str_link = "http://www.wellador.example/app_db/aircombatracing/gpic.php";
	
	public static bool g_b_req_Save;
	
	public static bool g_b_req_server_check = false;
	/// <summary>
	/// Version sent to the server. It is replaced by the saved value in Load and by the version in
	/// a newer reply.
	/// </summary>
	private int g_n_VerID = 1;
	
	public static bool g_b_req_UI_Update = true;
	
	/// <summary>
	/// Resolves persistentDataPath/&lt;name&gt;.png and returns true only if the result begins with
	/// the base directory plus a separator. A name that resolves outside it, or any exception from
	/// path resolution, gives false. Every image read, write and existence check here is gated by
	/// this test.
	/// </summary>
	private static bool IsPicNameInBase(string strName)
	{
		try
		{
			string strBase = Path.GetFullPath(Application.persistentDataPath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			string strPath = Path.GetFullPath(Application.persistentDataPath + "/" + strName + ".png");
			return strPath.StartsWith(strBase, StringComparison.Ordinal);
		}
		catch (Exception)
		{
			return false;
		}
	}
	
	/// <summary>
	/// nADVPos0 to nADVPos2 are up to three slot numbers the entry answers to. The coroutines set
	/// nStatus to 8 or 18 on success, and the getters treat those values as loaded.
	/// </summary>
	public class clsGPData
	{
		public int nVisible;		
		public int nID;
		public int nADVPos0;
		public int nADVPos1;
		public int nADVPos2;
		
		
		
		public int nStatus;
		
		public string strPicName;
		public string strPicLNK;
		public string strLNK_GP;
		public string strLNK_IOS;
		public string strLNK_AMZ;
		
		public Texture2D Tex2D_Pic;
		
		/// <summary>
		/// On a request error nothing changes. On success the image replaces the 2x2 placeholder
		/// texture, is kept in memory, is written to disk as PNG when the name passes the path
		/// check, and the status becomes 8.
		/// </summary>
		public IEnumerator IE_DownloadTexture()
		{
			WWW www = new WWW(strPicLNK);
			yield return www;
			
			if (!string.IsNullOrEmpty(www.error))
			{ 
			   
				
				
			} 
			else
			{
				
		
				Texture2D TexTmp = new Texture2D(2, 2, TextureFormat.ARGB32, false);
				www.LoadImageIntoTexture(TexTmp);
				
				Debug.Log ("save texture 0");
					
				// An image that did not load leaves the entry untouched.
				if(TexTmp.texelSize.x > 0)
				{
					
					
					Debug.Log ("save texture 1");
					
					Tex2D_Pic = TexTmp;
					
					if(IsPicNameInBase(strPicName))
					{
						File.WriteAllBytes( Application.persistentDataPath + "/" + strPicName + ".png", Tex2D_Pic.EncodeToPNG() );
					}
					
					nStatus = 8;
					
					g_b_req_UI_Update = true;
					
					g_b_req_Save = true;
				}			
				
		    } 						
		}
		
		/// <summary>
		/// Reads the cached PNG through a file URL. On success it stores the texture and sets the
		/// status to 18. On error the status is left as it was.
		/// </summary>
		public IEnumerator IE_LoadLocalTexture()
		{
			if(!IsPicNameInBase(strPicName))
				yield break;
		
			WWW www = new WWW("file:///" + Application.persistentDataPath + "/" + strPicName + ".png");
			
			
			Debug.Log ("file:///" + Application.persistentDataPath + "/" + strPicName + ".png");
		
			
			yield return www;
			
			if (!string.IsNullOrEmpty(www.error))
			{ 
			   
				
				
			} 
			else
			{
				Texture2D TexTmp = new Texture2D(2, 2, TextureFormat.ARGB32, false);
				www.LoadImageIntoTexture(TexTmp);
				
				Tex2D_Pic = TexTmp;
				nStatus = 18;
				
				Debug.Log ("Load local image");
				
				g_b_req_UI_Update = true;
					
				g_b_req_Save = true;
				
		    } 						
			
		}
	}
	
	/// <summary>
	/// Static storage read by the getters. It is created on the first Update, before Load fills it.
	/// </summary>
	static public List<clsGPData> g_lis_GPData;
	
	public static bool g_b_InitDone = false;
	
	void Start () {
		

	}
	
	void Update () {
		
		if(!g_b_InitDone)
		{
				// Load must run before IE_GetPic starts, so the server reply merges into the saved
				// entries rather than duplicating them.
				g_b_InitDone = true;
			g_lis_GPData = new List<clsGPData>();   
			
				Load();
			
				StartCoroutine(IE_GetPic());
		}
		
		// Requests raised several times between frames collapse into a single write.
		if(g_b_req_Save)
		{
			g_b_req_Save = false;
			Save();
		}
	}
	
	/// <summary>
	/// Writes 12 fields per entry, each followed by '@', starting with the entry's index. Two
	/// entries give 24 fields and a trailing '@'.
	/// </summary>
	void Save()
	{	
		string s_data = string.Empty;
		
		for(int i=0; i<g_lis_GPData.Count; ++i)
		{
			s_data += i + "@";
			
			s_data += g_lis_GPData[i].nVisible + "@";	
			s_data += g_lis_GPData[i].nID + "@";
			s_data += g_lis_GPData[i].nADVPos0 + "@";	
			s_data += g_lis_GPData[i].nADVPos1 + "@";
			s_data += g_lis_GPData[i].nADVPos2 + "@";
			
			s_data += g_lis_GPData[i].nStatus + "@";
			
			s_data += g_lis_GPData[i].strPicName + "@";	
			s_data += g_lis_GPData[i].strPicLNK + "@";
			s_data += g_lis_GPData[i].strLNK_GP + "@";
			s_data += g_lis_GPData[i].strLNK_IOS + "@";
			s_data += g_lis_GPData[i].strLNK_AMZ + "@";
			
		}
		
		ES2.Save<string>(s_data, g_str_SaveFile + "GPIC");
		
		ES2.Save<int>(g_n_VerID, g_str_SaveFile + "GPICVER");
	}
	
	void Load()
	{
		string s_data = string.Empty;
		if(ES2.Exists(g_str_SaveFile + "GPIC"))
		{
			s_data = ES2.Load<string>(g_str_SaveFile + "GPIC");
			
			Data_Int_set_To(s_data);
		}
		if(ES2.Exists(g_str_SaveFile + "GPICVER"))
		{
			g_n_VerID = ES2.Load<int>(g_str_SaveFile + "GPICVER");
		}
	}
	
	public void Data_Int_set_To(string strIn)
	{
	
        // The trailing '@' leaves an empty last element. One entry splits into 13 parts, so the
        // loop runs once: 13 > 11 holds at k = 0 but 13 > 23 fails at k = 12.
        string[] split = strIn.Split( new Char [] {'@'} );
		
		
		for(int k = 0; split.Length > k + 11; k += 12)
		{
			string strField;
			int index;
			
			clsGPData gpData = new clsGPData();
			
			strField = split[k + 0]; index = int.Parse(strField);
			strField = split[k + 1]; gpData.nVisible = int.Parse(strField);
			strField = split[k + 2]; gpData.nID = int.Parse(strField);
			strField = split[k + 3]; gpData.nADVPos0 = int.Parse(strField);
			strField = split[k + 4]; gpData.nADVPos1 = int.Parse(strField);	
			strField = split[k + 5]; gpData.nADVPos2 = int.Parse(strField);	

			strField = split[k + 6]; gpData.nStatus = int.Parse(strField);
			
			gpData.strPicName = split[k + 7]; 
			gpData.strPicLNK = split[k + 8];
			gpData.strLNK_GP = split[k + 9];
			gpData.strLNK_IOS = split[k + 10];
			gpData.strLNK_AMZ = split[k + 11];			
			
			print (gpData.strLNK_AMZ);
			
			g_lis_GPData.Add(gpData);
		}

		// Visible entries saved as loaded (8 or 18) are reloaded. If the PNG still exists they are
		// read from disk with status 3 first. Otherwise they are downloaded with status 13 first.
		for(int i=0; i<g_lis_GPData.Count; ++i)
		{
			if(g_lis_GPData[i].nVisible == 1)
			{
				if(g_lis_GPData[i].nStatus == 8 
				|| g_lis_GPData[i].nStatus == 18)
				{
					if (IsPicNameInBase(g_lis_GPData[i].strPicName) && System.IO.File.Exists(Application.persistentDataPath + "/" + g_lis_GPData[i].strPicName + ".png"))
					{
						g_lis_GPData[i].nStatus = 3;
						
						StartCoroutine(g_lis_GPData[i].IE_LoadLocalTexture());
					}
					else
					{
						
						g_lis_GPData[i].nStatus = 13;
						
						
						StartCoroutine(g_lis_GPData[i].IE_DownloadTexture());
					}				
				}
			}
		}
		
		print (" gpic count  " + g_lis_GPData.Count);
	}
	
	/// <summary>
	/// A reply is used only if it contains "NEWGP_". It is split on '@': the first part's number
	/// after '_' becomes the new version, and the second part is parsed as XML with one ADV element
	/// per entry. For example, "NEWGP_7@&lt;…&gt;" sets g_n_VerID to 7. Other replies leave the
	/// list unchanged.
	/// </summary>
	IEnumerator IE_GetPic()
	{	
		
		WWWForm form = new WWWForm();
		
		form.AddField("VerID", g_n_VerID);
		
		WWW www = new WWW(g_str_link, form);
		
		yield return www;
		
		print("gpic");
		print(www.text);
		
		string strContent = www.text;
		
		
		
		bool bExist = false;
		
		if(strContent.Contains("NEWGP_"))
		{
			string[] split = strContent.Split( new Char [] {'@'} );
			
			string[] split1 = split[0].Split( new Char [] {'_'} );
			g_n_VerID = int.Parse(split1[1]);
			print("new gp version  " + g_n_VerID);
			
			
			XMLInStream stream = new XMLInStream(split[1]);
			
			stream.List("ADV", delegate (XMLInStream entryStream)
			{				
				int nID;
				int nPos0;
				int nPos1;
				int nPos2;
				int nVisible;
				
				string strPicName;
				string strPicLNK;
				string strLNK_GP;
				string strLNK_IOS;
				string strLNK_AMZ;
				
				entryStream.Content("ID", out nID);
				entryStream.Content("Visible", out nVisible);
				entryStream.Content("ADVPos0", out nPos0);
				entryStream.Content("ADVPos1", out nPos1);
				entryStream.Content("ADVPos2", out nPos2);
				
				entryStream.Content("PIC_NAME", out strPicName);
				entryStream.Content("PIC_LNK", out strPicLNK);
				entryStream.Content("LNK_GP", out strLNK_GP);
				entryStream.Content("LNK_IOS", out strLNK_IOS);
				entryStream.Content("LNK_AMZ", out strLNK_AMZ);
				
				print("GPIC name " + strPicName);
				print("GPIC PicLnk " + strPicLNK);
				print("GPIC LNK_GP " + strLNK_GP);
				
				
				bExist = false;
	
				// An existing entry with the same ID takes the new slots, name, visibility and
				// links. Its status drops to 1 only if the image file is absent, so a cached image
				// is kept.
				for(int i=0; i < g_lis_GPData.Count ; ++i)
				{
					if(g_lis_GPData[i].nID == nID)
					{
							bExist = true;
							
							g_lis_GPData[i].nADVPos0 = nPos0;
							g_lis_GPData[i].nADVPos1 = nPos1;
							g_lis_GPData[i].nADVPos2 = nPos2;
							
							g_lis_GPData[i].strPicName = strPicName;
							
							g_lis_GPData[i].nVisible = nVisible;
							
							if(IsPicNameInBase(strPicName) && File.Exists(Application.persistentDataPath + "/" + strPicName + ".png"))
							{
								print(" downloaded and check : file existing.");
							}
							else
							{
								print(" downloaded and check : file Not existing. 000");
								g_lis_GPData[i].nStatus = 1;
							}
							
							
							
							g_lis_GPData[i].strPicLNK = strPicLNK;
							g_lis_GPData[i].strLNK_GP = strLNK_GP;
							g_lis_GPData[i].strLNK_IOS = strLNK_IOS;
							g_lis_GPData[i].strLNK_AMZ = strLNK_AMZ;
						
					}
				}
				// A new entry starts at 11 if its image is already on disk, otherwise at 1.
				if(!bExist)
				{
					clsGPData gpData = new clsGPData();
					
					gpData.nID = nID;
					
					gpData.nVisible = nVisible;
					gpData.nADVPos0 = nPos0;
					gpData.nADVPos1 = nPos1;
					gpData.nADVPos2 = nPos2;
					
					gpData.strPicName = strPicName;
					
					gpData.strPicLNK = strPicLNK;
					gpData.strLNK_GP = strLNK_GP;
					gpData.strLNK_IOS = strLNK_IOS;
					gpData.strLNK_AMZ = strLNK_AMZ;
					
					if(IsPicNameInBase(strPicName) && File.Exists(Application.persistentDataPath + "/" + strPicName + ".png"))
					{
						print(" downloaded and check : file existing. 222");
						gpData.nStatus = 11;
					}
					else
					{
						print(" downloaded and check : file Not existing. 001");
						gpData.nStatus = 1;
					}
					
					g_lis_GPData.Add(gpData);
					
				}
				
			});	
			
			print("#### count " + g_lis_GPData.Count);
			g_b_req_Save = true;
			
			// Visible entries at 1 are marked 3 and downloaded. Those at 11 are marked 13 and
			// loaded from disk. Hidden entries keep their status.
			for(int i=0; i<g_lis_GPData.Count; ++i)
			{
				if(g_lis_GPData[i].nStatus == 1 && g_lis_GPData[i].nVisible == 1)
				{
					g_lis_GPData[i].nStatus = 3;
					
					StartCoroutine(g_lis_GPData[i].IE_DownloadTexture());
					print("downloading texture");
				}
				
				if(g_lis_GPData[i].nStatus == 11 && g_lis_GPData[i].nVisible == 1)
				{
					g_lis_GPData[i].nStatus = 13;
					
					StartCoroutine(g_lis_GPData[i].IE_LoadLocalTexture());
					print("downloading texture");
				}
			}
			
			g_b_req_Save = true;
			g_b_req_UI_Update = true;
			
		}
	}
	
	/// <summary>
	/// Returns the visibility of the first entry that lists nType in any slot and has finished
	/// loading (8 or 18). Matching entries still loading are skipped. Returns 0 when none
	/// qualifies.
	/// </summary>
	static public int Get_b_Visible_ADV(int nType)
	{
		for(int i=0; i<g_lis_GPData.Count; ++i)
		{
			if(g_lis_GPData[i].nADVPos0 == nType)
			{
				if(g_lis_GPData[i].nStatus == 8 || g_lis_GPData[i].nStatus == 18)
					return g_lis_GPData[i].nVisible;
			}
			if(g_lis_GPData[i].nADVPos1 == nType)
			{
				if(g_lis_GPData[i].nStatus == 8 || g_lis_GPData[i].nStatus == 18)
					return g_lis_GPData[i].nVisible;
			
			}
			if(g_lis_GPData[i].nADVPos2 == nType)
			{
				if(g_lis_GPData[i].nStatus == 8 || g_lis_GPData[i].nStatus == 18)
					return g_lis_GPData[i].nVisible;
			
			}
		}
		
		return 0;
	}
	
	/// <summary>
	/// Returns the texture of the first visible entry listing nType, without checking load status,
	/// so it may be null. With no match it falls back to the first entry's texture.
	/// </summary>
	static public Texture2D Get_Tex2D_ADV(int nType)
	{
		for(int i=0; i<g_lis_GPData.Count; ++i)
		{
			if(g_lis_GPData[i].nADVPos0 == nType)
			{
				if(g_lis_GPData[i].nVisible == 1)
					return g_lis_GPData[i].Tex2D_Pic;
			}
			if(g_lis_GPData[i].nADVPos1 == nType)
			{
				if(g_lis_GPData[i].nVisible == 1)
					return g_lis_GPData[i].Tex2D_Pic;
			}
			if(g_lis_GPData[i].nADVPos2 == nType)
			{
				if(g_lis_GPData[i].nVisible == 1)
					return g_lis_GPData[i].Tex2D_Pic;
			}
		}
		
		return g_lis_GPData[0].Tex2D_Pic;
	}
	
	/// <summary>
	/// The loop does not stop at the first match, so every entry listing nType opens its link.
	/// Platform 0 uses strLNK_GP, 2 uses strLNK_IOS and 4 uses strLNK_AMZ. Any other value opens
	/// nothing.
	/// </summary>
	static public void OpenURL_ADV(int nType, int nPlatformID)
	{
		for(int i=0; i<g_lis_GPData.Count; ++i)
		{
			if(g_lis_GPData[i].nADVPos0 == nType || g_lis_GPData[i].nADVPos1 == nType || g_lis_GPData[i].nADVPos2 == nType)
			{
				

				if(nPlatformID == 0)
				{
					Application.OpenURL(g_lis_GPData[i].strLNK_GP);
				}
				else if(nPlatformID == 2)
				{
					Application.OpenURL(g_lis_GPData[i].strLNK_IOS);
				}				
				else if (nPlatformID == 4)
				{
					Application.OpenURL(g_lis_GPData[i].strLNK_AMZ);
				
				
				}
			}
		}		
	}
}
