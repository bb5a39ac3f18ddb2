using DarkTonic.MasterAudio;
using EnhancedUI.EnhancedScroller;
using GameDataEditor;
using milaTor.Widget;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One paint, wheel or decal cell of the garage lists. It shows its item (colour for paint, icon
/// sprite otherwise), the lock and the price; a click posts the change for Garage to preview, and
/// on a locked item also offers it for cash or a rewarded ad (WatchAdToUnlockItem).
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
        if (_data.isunlcok)
        {
            WatchAdToUnlockItem.CloseInfo();
        }
        else
        {
            WatchAdToUnlockItem.AddInfo(gameObject, "Do you wanna unlock this item?", _data.money.ToString(), "BuyYes", "WatchBuyOk");
        }
    }

    private void BuyYes()
    {
        if (Main.Sington().GetUserData().money >= _data.money)
        {
            Main.Sington().GetUserData().money -= _data.money;
            WatchBuyOk();
        }
        else
        {
            InfoWindowsCtrl.AddInfo(gameObject, "Not enough cash!\nDo you wanna buy some?", "GoShop", false, string.Empty);
        }
    }

    /// <summary>
    /// The bought item becomes the one Garage falls back to, so it stays on the car after Play.
    /// </summary>
    private void WatchBuyOk()
    {
        _data.isunlcok = true;
        GDECarData car = Garage.garage.GetNowCar();
        if (type == ItemType.paint)
        {
            car.temppaint = _data;
        }
        else if (type == ItemType.wheel)
        {
            car.tempwheel = _data;
        }
        else
        {
            car.tempimage = _data;
        }
        MasterAudio.PlaySound("Buy");
        NotificationCenter.DefaultCenter.PostNotification(this, "FreashPage");
    }

    private void GoShop()
    {
        WidgetManager.Instance.Push(WidgetName.ShopPanle, true, false);
    }
}
