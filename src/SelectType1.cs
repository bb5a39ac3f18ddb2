/// <summary>
/// Page selector of the level select screen: pages the level icons like PageSelect.
/// </summary>
public class SelectType1 : PageSelect
{
}
