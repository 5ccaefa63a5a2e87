// Stand-in for UnityEngine.Renderer (Unity engine): enabled flag and materials (instanced per renderer on first
// access of material/materials, as Unity does); nothing is drawn.
using System;

namespace UnityEngine
{
	public class Renderer : UnityEngine.Component
	{
		bool m_Enabled = true;
		Material[] m_Materials = new Material[0];
		bool m_Instanced;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
		public Material material
		{
			get
			{
				if (m_Materials.Length == 0) { m_Materials = new Material[] { new Material { name = "Default-Diffuse" } }; m_Instanced = false; }
				Instance();
				return m_Materials[0];
			}
			set { m_Materials = new Material[] { value }; m_Instanced = true; }
		}
		public Material[] materials
		{
			get { Instance(); return (Material[])m_Materials.Clone(); }
			set { m_Materials = (Material[])(value ?? new Material[0]).Clone(); m_Instanced = true; }
		}
		void Instance()
		{
			if (m_Instanced) return;
			m_Instanced = true;
			for (int i = 0; i < m_Materials.Length; i++)
			{
				if (m_Materials[i] == null) continue;
				m_Materials[i] = new Material(m_Materials[i]);
				m_Materials[i].name = m_Materials[i].name + " (Instance)";
			}
		}
	}
}
