/*
 * Component holding the UISprite that Race.Build hands it for the countdown.
 */
using System;
using UnityEngine;

[Serializable]
public class GamePLayUI : MonoBehaviour
{
	public UISprite sprtCoundown;
}
