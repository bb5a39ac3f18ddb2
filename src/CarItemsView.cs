using EnhancedUI.EnhancedScroller;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One paint, wheel or decal cell of the garage lists. It shows its item (colour for paint, icon
/// sprite otherwise), the lock and the price; a click posts the change for Garage to preview.
/// </summary>
public class CarItemsView : EnhancedScrollerCellView
{
    public enum ItemType
    {
        paint,
        wheel,
        image,
    }

    public ItemType type;
    public GDEItemData _data;
    public Image icon;
    public GameObject lockObj;
    public Text needMoney;

    public void SetData(GDEItemData data)
    {
        _data = data;
        RefreshCellView();
    }

    public override void RefreshCellView()
    {
        if (type == ItemType.paint)
        {
            icon.color = _data.paintcolor;
        }
        else
        {
            icon.sprite = Resources.Load<Sprite>("Icon/" + _data.icon);
            icon.color = Color.white;
        }
        lockObj.SetActive(!_data.isunlcok);
        needMoney.text = string.Empty + _data.money;
    }

    public void OnClick()
    {
        if (type == ItemType.paint)
        {
            NotificationCenter.DefaultCenter.PostNotification(this, "ChangeColor");
        }
        else if (type == ItemType.wheel)
        {
            NotificationCenter.DefaultCenter.PostNotification(this, "ChangeWheel");
        }
        else
        {
            NotificationCenter.DefaultCenter.PostNotification(this, "ChangeImage");
        }
    }
}
