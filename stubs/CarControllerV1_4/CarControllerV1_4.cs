// Stand-in for CarControllerV1_4 (a car-controller asset, game-modified): the members CarAI_CKIT sets and reads, as values.
using System;
using UnityEngine;

public class CarControllerV1_4 : UnityEngine.MonoBehaviour
{
	public WheelCollider Wheel_FL;
	public WheelCollider Wheel_FR;
	public float[] GearRatio = new float[5];
	public float MaxEngineRPM;
	public float EngineTorque;
	public float Brake;
	public float maxSpeed;
	public float motorInput;
	public bool g_b_PlayerControl;
	public int g_nPlayerControlType;
	public int g_n_Sound;
	public float g_f_TurboBoost;

	public void TouchTurn(int dir) { }
	public void CheckAllowSound() { }
}
