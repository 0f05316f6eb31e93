/*
 * Draws two square icons on a minimap on each GUI pass by scaling world X and Z into map pixels.
 * Start finds the enemy by tag, and Update sets the half icon size. OnGUI then places the first
 * icon from this object's own position and the second from the enemy's.
 */
using System;
using UnityEngine;

[Serializable]
public class MiniMapScript : MonoBehaviour
{
	public GUIStyle miniMap;
	public Transform player;
	public GameObject enemy;
	public GUIStyle playerIcon;
	public GUIStyle enemyIcon;
	public int mapOffSetX;
	public int mapOffSetY;
	public int mapWidth;
	public int mapHeight;
	public int sceneWidth;
	public int sceneHeight;
	public float iconSize;
	public int iconHalfSize;
	
	public MiniMapScript ()
	{
		mapWidth = 166;
		mapHeight = 206;
		sceneWidth = 1100;
		sceneHeight = 700;
		iconSize = 10;
	}
	
	public virtual void Start ()
	{
		enemy = GameObject.FindGameObjectWithTag("aicar2");
		Debug.Log ("******start called");
		
	}
	
	/// <summary>
	/// Linear scaling: with the defaults, x = 550 on the 1100-wide scene gives 550 * 166 / 1100 =
	/// 83 pixels.
	/// </summary>
	public virtual float  GetMapPos ( float  pos ,   float  mapSize ,   float  sceneSize ) 
	{
		return pos * mapSize / sceneSize;
	}
	
	public virtual void Update ()
	{
		// The int cast truncates, so iconSize 10 gives 5 and 9 would give 4. The value stays 0
		// until the first Update runs.
		iconHalfSize = (int)(iconSize / 2);
	}
	
	public virtual void OnGUI ()
	{
		var mapX =  GetMapPos (transform.position.x, mapWidth, sceneWidth);
		var mapY =  GetMapPos (transform.position.z, mapHeight, sceneHeight);
		var iconPosX =  mapX - iconHalfSize;
		// Z is flipped because GUI Y grows downward, so z = 0 lands at mapHeight minus the half
		// size, which is the map's bottom edge.
		var iconPosY = (mapY * -1) - iconHalfSize + mapHeight;
		GUI.Box( new Rect(iconPosX, iconPosY,  iconSize, iconSize), "", playerIcon);
		
		var mapX1 =  GetMapPos (enemy.transform.position.x, mapWidth, sceneWidth);
		var mapY1 =  GetMapPos (enemy.transform.position.z, mapHeight, sceneHeight);
		var iconPosX1 =  mapX1 - iconHalfSize;
		var iconPosY1 = (mapY1 * -1) - iconHalfSize + mapHeight;
		GUI.Box( new Rect(iconPosX1, iconPosY1,  iconSize, iconSize), "", enemyIcon);
		
	}
}
