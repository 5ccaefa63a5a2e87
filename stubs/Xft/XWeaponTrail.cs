using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Xft
{
	public class XWeaponTrail : UnityEngine.MonoBehaviour
	{
		public void Deactivate() { }
	}
}
