/// <summary>
/// Whether the truck in X mode is pulling a trailer.
/// </summary>
public enum CarState
{
    NoLoader,
    HasLoader
}
