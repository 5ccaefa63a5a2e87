/*
 * Switches the shader on each material of this object's renderer to match quality level nQty, from
 * 3 (reflective specular) down to 1 (mobile vertex-lit).
 */
using UnityEngine;

public class Opt_Reflect : MonoBehaviour {	
	/////////////////////////////////////////
	void	Start () 
	{
	}
	/////////////////////////////////////////
	void	Update () 
	{
	}
	/////////////////////////////////////////
	public	void	ShaderUpdate(int nQty)
	{
		// Nothing changes unless XML_DB.g_lis_GV_I holds more than 55 entries; an nQty outside 1
		// to 3 leaves the shaders as they are.
		if(XML_DB.g_lis_GV_I.Count>55)
		{
			for(int i=0; i<renderer.materials.Length; i++)
			{
				switch(nQty)
				{
					case 3:	renderer.materials[i].shader = Shader.Find("Reflective/Specular");	break;
					case 2:	renderer.materials[i].shader = Shader.Find("Reflective/Diffuse");	break;
					case 1:	renderer.materials[i].shader = Shader.Find("Mobile/VertexLit");	break;
				}			
			}
		}
	}
	/////////////////////////////////////////
}
