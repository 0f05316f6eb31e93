/*
 * Keeps PedalRacePressed equal to the truth value of whatever argument OnPress last received.
 */
using System;
using UnityEngine;

[Serializable]
public class PedaRaceButton : MonoBehaviour
{
	public bool PedalRacePressed;
	
	public virtual void OnPress ( object isPressed ) 
	{
		if (Boo.Lang.Runtime.RuntimeServices.ToBool(isPressed)) PedalRacePressed = true; else PedalRacePressed = false;
		
	}
}
