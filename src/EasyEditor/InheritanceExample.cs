/*
 * Two parallel pairs of armor classes, each an abstract MonoBehaviour base plus a subclass, tag
 * their fields and methods with Inspector group names. Each subclass overrides HighlightArmor, so
 * calling it on a subclass instance logs the subclass message. DisplayBaseClassName is inherited
 * unchanged and always logs the base message.
 */
using UnityEngine;

namespace EasyEditor {
public abstract class ArmorBaseClass1 : MonoBehaviour{
	[Inspector(group="Attributes")]
	public GameObject armor;
	public float protection;
	
	[Inspector(group="Methods")]
	public virtual void HighlightArmor(){
		Debug.Log ("BaseClass Highlight Armor");
	}
	
	[Inspector(group="Methods")]
	public void DisplayBaseClassName(){
		Debug.Log ("ArmorBaseClass");
	}
}

public class SublimeArmor1 : ArmorBaseClass1{
	[Inspector(group="Attributes")]
	public Color sublimeColor;
	
	[Inspector(group="Methods")]
	public override void HighlightArmor(){
		Debug.Log ("SublimeArmor Highlight Armor");
	}
	
}

/// <summary>
/// Same members and groups as ArmorBaseClass1; only the type names differ.
/// </summary>
public abstract class ArmorBaseClass2 : MonoBehaviour{
	[Inspector(group="Attributes")]
	public GameObject armor;
	public float protection;
	
	[Inspector(group="Methods")]
	public virtual void HighlightArmor(){
		Debug.Log ("BaseClass Highlight Armor");
	}
	
	[Inspector(group="Methods")]
	public void DisplayBaseClassName(){
		Debug.Log ("ArmorBaseClass");
	}
}

public class SublimeArmor2 : ArmorBaseClass2{
	[Inspector(group="Attributes")]
	public Color sublimeColor;
	
	[Inspector(group="Methods")]
	public override void HighlightArmor(){
		Debug.Log ("SublimeArmor Highlight Armor");
	}
	
}

}
