/*
 * Holds per-wheel data for a car: the collider, two graphic transforms, drive and steer flags, and
 * skid and velocity fields that the constructor resets.
 */
using System;
using UnityEngine;

[Serializable]
public class AIWheel
{
	public WheelCollider collider ;
	public Transform wheelGraphic ;
	public Transform tireGraphic ;
	public bool  driveWheel ;
	public bool  steerWheel ;
	public int  lastSkidmark ;
	public Vector3  lastEmitPosition ;
	public float  lastEmitTime ;
	public Vector3  wheelVelo ;
	public Vector3  groundSpeed ;
	
	public AIWheel () 
	{
		lastSkidmark = -1;
		lastEmitPosition = Vector3.zero;
		// Time.time is read when the instance is constructed, so lastEmitTime starts at that
		// moment rather than at zero.
		lastEmitTime =  Time.time  ;
		wheelVelo = Vector3.zero;
		groundSpeed = Vector3.zero;
	}
}
