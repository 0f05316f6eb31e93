/*
 * Starts a race. Start spawns the chosen player car and hides the main camera, then runs a
 * coroutine that freezes the player and four tagged AI cars, blinks countdown sprites and
 * re-enables everything. loadPlayerCar must run before StartRace, because the coroutine reads car
 * and carCameraScript, which loadPlayerCar sets.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class countDowno : MonoBehaviour
{
		private object lblCountDown ;
		public int  countMax ;
		private int  countDown = 0;
		private bool  onOff ;
		private GameObject  car ;
		
		private GamePLayUI  gplayUIScript ;

		private CarCamera carCameraScript;
		private GameObject CarCameraObj;

		public virtual void Start ()
		{
			// The GamePLayUI component must sit on this same object, because the countdown sprite
			// is reached through it.
			gplayUIScript = (GamePLayUI)transform.GetComponent ( typeof(GamePLayUI));
			loadPlayerCar ();
			StartCoroutine_Auto(StartRace());
		}

		public virtual void loadPlayerCar () 
		{
			// CarId is zero-based while prefab names start at 1, so id 0 loads PlayerCar1; a
			// missing prefab makes prefab null and Instantiate fails.
			var carnumber =  1 + PlayerPrefs.GetInt("CarId", 0);
			Debug.Log ("Prefabs/PlayerCar"+carnumber);
			var prefab = Resources.Load ("Prefabs/PlayerCar"+carnumber) as  GameObject ;
			
			var player = (GameObject)UnityEngine.Object.Instantiate (prefab, prefab.transform.position, prefab.transform.rotation);
			CarCameraObj = GameObject.FindGameObjectWithTag ("MainCamera");
			// The camera stays inactive until the countdown ends. Its CarCamera reference is still
			// taken from the inactive object on the next line.
			CarCameraObj.SetActive (false);
			carCameraScript =(CarCamera) CarCameraObj.GetComponent(typeof(CarCamera));
			car = player;
		}
		
		public virtual IEnumerator StartRace ()
		{
			var AiCar1 = GameObject.FindGameObjectWithTag ("aicar");
			var AiCar2 = GameObject.FindGameObjectWithTag ("aicar2");
			var AiCar3 = GameObject.FindGameObjectWithTag ("aicar3");
			var AiCar4 = GameObject.FindGameObjectWithTag ("aicar4");
			if (AiCar1 == null) Debug.Log ("aicar1 is null");
			var playerDrivingscript =  (Car) car.GetComponent ( typeof(Car));
			var AIDrivingscript = (AICarScript) AiCar1.GetComponent(typeof(AICarScript));
			var AIDrivingscript2 = (AICarScript) AiCar2.GetComponent(typeof(AICarScript));
			var AIDrivingscript3 = (AICarScript) AiCar3.GetComponent(typeof(AICarScript));
			var AIDrivingscript4 = (AICarScript) AiCar4.GetComponent(typeof(AICarScript));
			// Disabling the driving scripts keeps every car still during the countdown.
			playerDrivingscript.enabled = false;
			AIDrivingscript.enabled = false;
			AIDrivingscript2.enabled = false;
			AIDrivingscript3.enabled = false;
			AIDrivingscript4.enabled = false;
			
			carCameraScript.enabled = false;
			countDown = countMax;
			// Each value gets two 0.25 s steps, hidden and then shown, and countDown drops only
			// after the shown step. With countMax 3, sprites 3, 2, 1 and 4 each blink once, for
			// about 2 s in total, and the loop exits at -1.
			while (countDown >= 0){
			// Values above 3 keep whatever sprite name was set before, and 0 shows the sprite
			// named 4.
			if (countDown == 3) gplayUIScript.sprtCoundown.spriteName = "3"; else if (countDown == 2) gplayUIScript.sprtCoundown.spriteName = "2"; else if (countDown == 1) gplayUIScript.sprtCoundown.spriteName = "1"; else if (countDown == 0) gplayUIScript.sprtCoundown.spriteName = "4";
			if (onOff){
				gplayUIScript.sprtCoundown.enabled = true;
				yield return new WaitForSeconds(0.25f);
				onOff = false;
				countDown--;
			}else{
				gplayUIScript.sprtCoundown.enabled = false;
				onOff = true;
				yield return new WaitForSeconds(0.25f);
			}
			}
			AIDrivingscript.enabled = true;
			AIDrivingscript2.enabled = true;
			AIDrivingscript3.enabled = true;
			AIDrivingscript4.enabled = true;
			playerDrivingscript.enabled = true;
			gplayUIScript.sprtCoundown.enabled = false;
			CarCameraObj.SetActive (true);
			// FindGameObjectWithTag returns only active objects, so both tagged objects must still
			// be active at this point.
			GameObject.FindGameObjectWithTag ("scamera").SetActive (false);
			GameObject.FindGameObjectWithTag ("twc").SetActive (false);
			carCameraScript.enabled = true;
			if (carCameraScript != null){
				// The camera is aimed at the first object named CenterOfMass that GameObject.Find
				// returns anywhere in the scene.
				var PlayCarCOM = GameObject.Find ("CenterOfMass");
				carCameraScript.target = PlayCarCOM.transform;
			}
		}
}
