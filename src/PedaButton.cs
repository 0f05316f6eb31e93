using System;
using UnityEngine;

[Serializable]
public class PedaButton : MonoBehaviour
{
	public bool PedalPressed;
	
	public virtual void OnPress ( object T ) 
	{
		// Holds the pedal state between presses; true while the press is down.
		if (Boo.Lang.Runtime.RuntimeServices.ToBool(T)) PedalPressed = true; else PedalPressed = false;
		
	}
}
