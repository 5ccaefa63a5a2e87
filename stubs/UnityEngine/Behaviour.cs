// Stand-in for UnityEngine.Behaviour (Unity engine): a component that can be enabled; a MonoBehaviour gets OnEnable/OnDisable on a change.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Behaviour : UnityEngine.Component
	{
		bool m_Enabled = true;
		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value)
					return;
				m_Enabled = value;
				if (this is MonoBehaviour mb && m_GameObject != null && !m_GameObject.m_IsAsset && GameObject.s_Defer == 0)
					mb.Refresh();
			}
		}
	}
}
