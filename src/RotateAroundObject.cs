/*
 * Faces the target every frame, then steps three units along its own right axis, which circles it.
 */
using System;
using UnityEngine;

[Serializable]
public class RotateAroundObject : MonoBehaviour
{
		public Transform target;
		
		public virtual void Update ()
		{
			transform.LookAt(target);
			transform.Translate(Vector3.right * 3.0f);
			
		}
}
