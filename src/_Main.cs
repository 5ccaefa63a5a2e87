using UnityEngine;

public class _Main
{
	public	static	string		g_str_FB_LinkURL		;
	public	static	string		g_str_FB_LinkContent	;
	public	static	clsMusic	g_iMusic				= new clsMusic();
	
	public class clsMusic
	{
		// n = -1 only asks; 0 or 1 sets the music setting (GV_I[14]) first. Answers whether the music is on.
		public bool muteMusic(int n)
		{
			if(n >= 0)
				XML_DB.g_lis_GV_I[14].nValue = n;
			return XML_DB.g_lis_GV_I[14].nValue == 1;
		}
	}
}
