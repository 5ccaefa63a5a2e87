// Stand-in for Xft.XWeaponTrail (X-WeaponTrail asset): a weapon trail as state; Deactivate switches it off, nothing is drawn.
using System;
using UnityEngine;

namespace Xft
{
	public class XWeaponTrail : UnityEngine.MonoBehaviour
	{
		public void Deactivate() { enabled = false; }
	}
}
