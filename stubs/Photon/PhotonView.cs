using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PhotonView : Photon.MonoBehaviour
{
	public void RPC(string methodName, PhotonTargets target, params object[] parameters) { }
}
