using UnityEngine;

/// <summary>
/// This is an EasyEditor example file. 
/// It shows you how you could delimit gameplay and tweakable values form core game mechanics.
/// </summary>
namespace EasyEditor {
	public class EasyEditorEnemy2 : MonoBehaviour {
		/// <summary>
		/// foldable lets this group collapse in the inspector. Otherwise the class matches
		/// EasyEditorEnemy.
		/// </summary>
		[Inspector(group="Game Designer Settings", foldable=true)]
		public Color skinColor;
		public float maxSpeed;
		public AnimationCurve attackAnimCurve;
		public Vector3 initialPosition;
		
		/// <summary>
		/// This Comment text is only shown in the inspector. Nothing here limits the list to 10.
		/// </summary>
		[Inspector(group="Advanced Settings", foldable=true, groupDescription="These settings can only be tuned by a programmer. Do not change any of these settings.")]
		[Comment("Target cannot exceed a number of 10.")]
		public System.Collections.Generic.List<Bounds> listOfTarget;
		public System.Collections.Generic.List<Collider> BodyColliders;
		
		/// <summary>
		/// Draws the string as the image found at that asset path.
		/// </summary>
		[Image]
		public string easyEditorImage = "Assets/EasyEditor/Examples/icon.png";
		
		public float height = 3.0f;
		
		[Comment("this option is not optimized for mobiles.")]
		[Inspector(group="Basic Settings", foldable=true)]
		public bool usePhysic = true;
		
		// There is a tooltip, hover on it to see!
		[EETooltip("Trigger the fury state")]
		[Inspector(group="Game Designer Settings", order=1)]
		public void GetIntoFuryState(){
			Debug.Log ("Here starts the fury state !!!");
			GetComponent<Animation>().Play();
		}
	}
}
