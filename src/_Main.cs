using UnityEngine;

public class _Main
{
	public	static	string		g_str_FB_LinkURL		;
	public	static	string		g_str_FB_LinkContent	;
	public	static	clsMusic	g_iMusic				= new clsMusic();
	
	public class clsMusic
	{
		// Answers whether the music setting (GV_I[14]) is on; every caller passes -1.
		public bool isMusicOn(int n)
		{
			return XML_DB.g_lis_GV_I[14].nValue == 1;
		}
	}
}
