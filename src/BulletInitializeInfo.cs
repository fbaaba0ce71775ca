/*
 * Launch settings: base velocity, spread in degrees, spawn offset.
 */
using System;
using UnityEngine;

[Serializable]
public struct BulletInitializeInfo
{
	public Vector2 Velocity;

	public float RandomAngle;

	public Vector2 InstantiatePivot;
}
