/*
 * Keeps PedalPressed equal to the truth value of the latest argument passed to OnPress.
 */
using System;
using UnityEngine;

[Serializable]
public class PedaButton : MonoBehaviour
{
	public bool PedalPressed;
	
	public virtual void OnPress ( object isPressed ) 
	{
		if (Boo.Lang.Runtime.RuntimeServices.ToBool(isPressed)) PedalPressed = true; else PedalPressed = false;
		
	}
}
