/*
 * Plays the Help tween on enable, and its buttons change to the Cover or SceneSelect scenes.
 */
using UnityEngine;

public class HelpCtrl : MonoBehaviour
{
	private void OnEnable ()
	{
		UITween.ShowTween("Help");
	}

	public void OnBack ()
	{
		ChangeScene.StartChange("Cover", 2f);
	}

	public void OnPlay ()
	{
		ChangeScene.StartChange("SceneSelect", 2f);
	}
}
