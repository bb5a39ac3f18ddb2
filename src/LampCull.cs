/*
 * Turns the projector on only while this object's renderer is visible to some camera.
 */
using UnityEngine;

public class LampCull :MonoBehaviour
{
	public Projector lights;
	void Start()
	{
		lights.enabled = false;
	}
	void OnBecameInvisible()
	{
		lights.enabled = false;
	}
	void OnBecameVisible()
	{
		lights.enabled = true;
	}
}
