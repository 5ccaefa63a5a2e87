/*
 * Applies the saved ShaderLevel once at start to each of this renderer's materials, and its
 * mapping goes one step lighter than shader_car's. Level 0 switches to the mobile directional
 * vertex-lit shader, 1 and 2 both switch to the unlit texture shader, and a missing key or any
 * other level leaves the shaders unchanged.
 */
using UnityEngine;

public class shader_norm : MonoBehaviour {

	// Use this for initialization
	void Start () {
        if (ES2.Exists("BattleCarHD_RT.DAT?tag=ShaderLevel") == true)
        {
            int l_n_shader_level = ES2.Load<int>("BattleCarHD_RT.DAT?tag=ShaderLevel");
            for (int i = 0; i < renderer.materials.Length; i++)
            {
                switch (l_n_shader_level)
                {
                    case 0:
                        renderer.materials[i].shader = Shader.Find("Mobile/VertexLit (Only Directional Lights)");
                        break;
                    case 1:
                        renderer.materials[i].shader = Shader.Find("Unlit/Texture");
                        break;
                    case 2:
                        renderer.materials[i].shader = Shader.Find("Unlit/Texture");
                        break;
                }
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
	    
	}
}
