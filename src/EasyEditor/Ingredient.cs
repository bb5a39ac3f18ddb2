/*
 * Serializable record of an ingredient name, unit and amount, defaulting to one.
 */
using UnityEngine;

namespace EasyEditor{
	[System.Serializable]
	public class Ingredient {
		public string name;
		public IngredientUnit unit;
		public int amount = 1;
	}
}
