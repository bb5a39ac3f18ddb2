/*
 * Lets a player get into or out of the linked car. Pressing V while something is inside this
 * trigger starts a fade naming DoRide, which enables the car's VehicleController; pressing C at
 * any time starts one naming DoUnRide, which disables it. Each posts RideCar or UnRideCar, with
 * this component under the "RideCar" key.
 */
using System.Collections;
using UnityEngine;
using DarkTonic.MasterAudio;

public class GoUpTriger : MonoBehaviour
{
	public GameObject car;

	public bool havePeople;

	private void Start ()
	{
	}

	private void Update ()
	{
		if (havePeople && Input.GetKeyDown (KeyCode.V)) {
			FadeEffect.DoFade (1f, gameObject, "DoRide", 0f);
			MasterAudio.PlaySound ("Ride", 1f, null, 0f, null, false, false);
		}
		if (Input.GetKeyDown (KeyCode.C)) {
			FadeEffect.DoFade (1f, gameObject, "DoUnRide", 0f);
			MasterAudio.PlaySound ("Ride", 1f, null, 0f, null, false, false);
		}
	}

	private void DoUnRide ()
	{
		Hashtable data = new Hashtable ();
		data.Add ("RideCar", this);
		car.GetComponent<VehicleController> ().isCanUse = false;
		NotificationCenter.DefaultCenter.PostNotification (this, "UnRideCar", data);
	}

	private void DoRide ()
	{
		car.GetComponent<VehicleController> ().isCanUse = true;
		Hashtable data = new Hashtable ();
		data.Add ("RideCar", this);
		NotificationCenter.DefaultCenter.PostNotification (this, "RideCar", data);
	}

	/// <summary>
	/// Any collider counts, since no tag or layer is checked.
	/// </summary>
	private void OnTriggerEnter (Collider other)
	{
		havePeople = true;
	}

	private void OnTriggerExit (Collider other)
	{
		havePeople = false;
	}
}
