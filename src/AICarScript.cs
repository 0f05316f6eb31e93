/*
 * Serializable component with no members; Race.Cars counts objects carrying it as cars.
 */
using System;
using UnityEngine;

[Serializable]
public class AICarScript : MonoBehaviour
{
}
