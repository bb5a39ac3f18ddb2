/*
 * Holds a public list of Bounds with an EasyEditor comment attached; the component has no behavior
 * of its own.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyListenListEvent : MonoBehaviour {
	[EasyEditor.Comment("Bounds will be assigned a default value when added into the list. A debug message will be displayed when removing the bounds from the list. Check the corresponing editor script for more information")]
	public List<Bounds> listOfTarget;
}
