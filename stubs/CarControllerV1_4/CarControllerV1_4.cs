using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CarControllerV1_4 : UnityEngine.MonoBehaviour
{
	public void CheckAllowSound() { }
	public void TouchTurn(int dir) { }
	public float Brake;
	public float EngineTorque;
	public float[] GearRatio;
	public float MaxEngineRPM;
	public WheelCollider Wheel_FL;
	public WheelCollider Wheel_FR;
	public bool g_b_PlayerControl;
	public float g_f_TurboBoost;
	public int g_nPlayerControlType;
	public int g_n_Sound;
	public float maxSpeed;
	public float motorInput;
}
