// A stand-in for NGUI's UISprite (an Asset Store package, not served): a sprite's name, shown while enabled.
using System;
using UnityEngine;

[Serializable]
public class UISprite : MonoBehaviour
{
	public string spriteName;
}
