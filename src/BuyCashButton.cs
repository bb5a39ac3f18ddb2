using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;

/// <summary>
/// One cash pack in the shop: shows the pack's amount, price and icon, bills its purchase id on
/// click, and pays the amount when the purchase succeeds.
/// </summary>
public class BuyCashButton : SDKComponent
{
    public Text cashText;
    public Text priceText;
    public Image icon;

    public GDEShopData shopData;

    /// <summary>
    /// The pack's unlock item holds the amount (info), the price (usd) and the icon path.
    /// </summary>
    public void FillInfo(GDEShopData data)
    {
        shopData = data;
        cashText.text = data.unLockItem.info;
        priceText.text = data.unLockItem.usd;
        icon.sprite = Resources.Load<Sprite>(data.unLockItem.firstPurchaseIcon);
    }

    public void OnClick()
    {
        SDKManager.Instance().BillItem(this, shopData.unLockItem.purchaseId);
    }

    /// <summary>
    /// Only a paid purchase adds the cash.
    /// </summary>
    public override void BuySucceeded()
    {
        Main.EarnMoney(System.Convert.ToInt32(shopData.unLockItem.info), true);
        Main.SellUnlockItems(shopData.unLockItem);
    }
}
