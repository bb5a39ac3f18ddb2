using GameDataEditor;
using System.Collections.Generic;

/// <summary>
/// The garage's wheel list: one cell per item of the shown car's wheel_list.
/// </summary>
public class WheelItemControl : CarItemsControl
{
    protected override List<GDEItemData> GetItems()
    {
        return Garage.garage.GetNowCar().wheel_list;
    }

    protected override CarItemsView.ItemType ItemType
    {
        get
        {
            return CarItemsView.ItemType.wheel;
        }
    }
}
