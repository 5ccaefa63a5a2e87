// Stand-in for Xft.XWeaponTrail (X-WeaponTrail asset): a weapon trail as state; Activate/Deactivate switch it on and off, nothing is drawn.
using System;
using UnityEngine;

namespace Xft
{
	public class XWeaponTrail : UnityEngine.MonoBehaviour
	{
		public void Activate() { enabled = true; }
		public void Deactivate() { enabled = false; }
	}
}
