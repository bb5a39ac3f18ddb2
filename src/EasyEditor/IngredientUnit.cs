namespace EasyEditor
{
    /// <summary>
    /// The unit an Ingredient's amount is counted in (EasyEditor example).
    /// </summary>
    public enum IngredientUnit
    {
        Spoon,
        Cup,
        Bowl,
        Piece
    }
}
