/*
 * Turns the object about its local up axis at speed degrees per second, 10 by default.
 */
using System;
using UnityEngine;

[Serializable]
public class Spin : MonoBehaviour
{
		public float  speed ;
		
		public Spin () 
		{
			speed = 10f;
		}
		
		public virtual void Start ()
		{
			
			
		}
		
		public virtual void Update ()
		{
			transform.Rotate(Vector3.up * speed * Time.deltaTime);
			
		}
}
