using GameDataEditor;
using System.Collections.Generic;

/// <summary>
/// The garage's decal list: one cell per item of the shown car's image_list.
/// </summary>
public class ImageItemControl : CarItemsControl
{
    protected override List<GDEItemData> GetItems()
    {
        return Garage.garage.GetNowCar().image_list;
    }

    protected override CarItemsView.ItemType ItemType
    {
        get
        {
            return CarItemsView.ItemType.image;
        }
    }
}
