/*
 * Swaps textures on this object's renderer materials when TexUpdate is called, but only when the
 * shared list XML_DB.g_lis_GV_I holds more than 55 entries and nType is 0. The nQty argument picks
 * the action: 1 puts one fixed resource texture into every material's main slot, 2 loads a
 * per-material texture into the "node_2" property, and 0, 3 or any other value does nothing.
 */
using UnityEngine;
using System.Xml.Serialization;


public class objtex : MonoBehaviour {
	public int nType;
	public string strResource;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Both loops read each material's current main texture name before changing anything. Case 1
    /// uses that name only for the log, while case 2 builds the resource path from it.
    /// </summary>
    public void TexUpdate(int nQty)
    {
        if (XML_DB.g_lis_GV_I.Count > 55)
        {
            if (nType == 0)
            {
                switch (nQty)
                {
                    case 0:

                        break;

                    case 1:
                        for (int i = 0; i < this.renderer.materials.Length; i++)
                        {
                            string l_str_mat = this.renderer.materials[i].mainTexture.name;
                            Texture2D l_tex = Resources.Load("ingame/Brakes") as Texture2D;
                            this.renderer.materials[i].mainTexture = l_tex;
                            print(nQty + "  " + l_str_mat);
                        }
                        break;
                    case 2:
                        for (int i = 0; i < this.renderer.materials.Length; i++)
                        {
                            string l_str_mat = this.renderer.materials[i].mainTexture.name;
                            // With strResource "car" and a main texture named "body", the path is
                            // "objtex/car/050/body". If the resource is missing or is not a
                            // Texture, the as-cast leaves l_tex null.
                            Texture l_tex = Resources.Load("objtex/" + strResource + "/050/" + l_str_mat) as Texture;
                            this.renderer.materials[i].SetTexture("node_2", l_tex);
                            print(nQty + "  " + l_str_mat);
                        }
                        break;
                    case 3:

                        break;
                }
            }
        }
    }
}
