using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class JControlledCar : UnityEngine.MonoBehaviour
{
	public void UpdateTorque(float torque) { }
	public float g_fAccel;
	public float g_fSteer;
}
