/*
 * Component with no members; Race.Build puts it on the player car prefabs.
 */
using System;
using UnityEngine;

[Serializable]
public class Car : MonoBehaviour
{
}
