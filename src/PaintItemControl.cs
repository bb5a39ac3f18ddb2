using GameDataEditor;
using System.Collections.Generic;

/// <summary>
/// The garage's paint list: one cell per item of the shown car's paint_list.
/// </summary>
public class PaintItemControl : CarItemsControl
{
    protected override List<GDEItemData> GetItems()
    {
        return Garage.garage.GetNowCar().paint_list;
    }

    protected override CarItemsView.ItemType ItemType
    {
        get
        {
            return CarItemsView.ItemType.paint;
        }
    }
}
