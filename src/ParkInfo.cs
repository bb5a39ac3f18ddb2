/*
 * Shows parking progress as the fill amount of an image, from 0 to 1.
 */
using UnityEngine;
using UnityEngine.UI;
public class ParkInfo :MonoBehaviour
{
	public Image bar;
	void Start()
	{
	
	}
	public void SetBar(float t)
	{
		bar.fillAmount = t;
	}
}
