/*
 * At start, applies the shader level saved in the Easy Save 2 file to every material on this
 * renderer; with no saved level nothing changes.
 */
using UnityEngine;

public class Shader_Tree : MonoBehaviour {

	// Use this for initialization
	void Start () {
		if(ES2.Exists("BattleCarHD_RT.DAT?tag=ShaderLevel"))
		{
			int nShaderLevel = ES2.Load<int>("BattleCarHD_RT.DAT?tag=ShaderLevel");
			
			for(int i = 0 ; i < this.renderer.materials.Length; i ++)
			{
			// Levels 1 and 2 pick the same shader, and any other value leaves the material's
			// shader as it was.
			if(nShaderLevel == 0)
				this.renderer.materials[i].shader = Shader.Find("Transparent/Cutout/VertexLit");
			
			else if(nShaderLevel == 1)
				this.renderer.materials[i].shader = Shader.Find("Transparent/VertexLit");
			
			else if(nShaderLevel == 2)
				this.renderer.materials[i].shader = Shader.Find("Transparent/VertexLit");
			}	
		
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
