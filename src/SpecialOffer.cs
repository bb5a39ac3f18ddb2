/*
 * A purchasable offer: ClickBuy bills key through the SDK manager, and on success AddCoin is added
 * to the user's money, ads are removed if removeAd is set, and the offer object is destroyed.
 */
using UnityEngine;

public class SpecialOffer : SDKComponent
{
    public string key;

    public int AddCoin = 0;

    public bool removeAd = false;
    //提供VIP购买道具
    public void ClickBuy()
    {
        SDKManager.Instance().BillItem(this, key);
    }


    //提供VIP购买购物成功的回调方法。
    public override void BuySucceeded()
    {
        Main.Sington().GetUserData().money += AddCoin;
        if (removeAd) { LotteryReward.RemoveAdReward(this); }
        Debug.Log("BuyOK");
        Destroy(gameObject);
    }
}
