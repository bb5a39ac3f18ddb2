/*
 * Shows one wheel, paint or side-rail item as a locked or unlocked button and handles buying it.
 * LoadData stores the item record and draws it through SetLock or SetUnLock. OnClick then does one
 * of two things: for an unlocked item it posts a change notification, and for a locked one it
 * opens an unlock dialog whose two callbacks, BuyYes and WatchBuyOk, are passed by name. Both
 * callbacks mark the record unlocked, redraw the button and post the same notification.
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using DarkTonic.MasterAudio;
public class ItemBuyButton:MonoBehaviour
{ 
	public Image paintColor;
	public Image button;	
	public Image carlock;
	public Text needmoney;
	public GDEItemData data;
	/// <summary>
	/// Chooses which notification ChangeData posts and how SetLock and SetUnLock draw the icon.
	/// </summary>
	public ItemType type;
	public enum ItemType
	{ 
		wheel,
		paint,
		board,
	}
	void Start()
	{
	
	}
	public void LoadData(GDEItemData ndata)
	{ 
		data = ndata;
		if(data.isunlcok)
		{
			SetUnLock();
		}
		else
		{
			SetLock();
		}
	}
	public void OnClick()
	{
		MasterAudio.PlaySound("Menu_Click01");
		if(data.isunlcok)
		{
			ChangeData();
		}
		else
		{
			if(type == ItemType.paint)
			{
				// The dialog gets this game object and the method names as strings; nothing in
				// this class calls BuyYes or WatchBuyOk directly.
				WatchAdToUnlockItem.AddInfo(gameObject,"Do you wanna unlock this paint?",data.money.ToString(),"BuyYes","WatchBuyOk");
            }
			if(type == ItemType.wheel)
			{
				WatchAdToUnlockItem.AddInfo(gameObject,"Do you wanna unlock this tyre?",data.money.ToString(),"BuyYes","WatchBuyOk");
			}
            if (type == ItemType.board)
			{
				WatchAdToUnlockItem.AddInfo(gameObject, "Do you wanna unlock this side rail?", data.money.ToString(), "BuyYes", "WatchBuyOk");
			}
        }
	}
    void WatchBuyOk()
    {
		data.isunlcok = true;
			SetUnLock();
			ChangeData();
		MasterAudio.PlaySound("Buy");
	}
	private void ChangeData()
	{
		if(type == ItemType.paint)
		{
			NotificationCenter.DefaultCenter.PostNotification(this, "ChangeColor");	
		}
		if(type == ItemType.wheel)
		{
			NotificationCenter.DefaultCenter.PostNotification(this, "ChangeWheel");	
		}
		if( type == ItemType.board)
		{
			NotificationCenter.DefaultCenter.PostNotification(this, "ChangeBoard");	
		}
	}
	private void BuyYes()
	{

		// Spends only when the balance covers the full price: 300 cash and a price of 250 leaves
		// 50, while a price of 350 opens the not-enough-cash window with GoShop and OnClick as its
		// callbacks.
		if(Main.Sington().GetUserData().money >= data.money)
		{
			Main.Sington().GetUserData().money -= data.money;
			data.isunlcok = true;
			SetUnLock();
			ChangeData();
			MasterAudio.PlaySound("Buy");
		}
		else
		{
			InfoWindowsCtrl.AddInfo(this.gameObject, "Not enough cash!\nDo you wanna buy some?", "GoShop",false,"OnClick");
		}
	}
	private void GoShop()
    {
        milaTor.Widget.WidgetManager.Instance.Push(milaTor.Widget.WidgetName.ShopPanle, true, false);

    }
	void SetLock()
    {
		// Halving a colour also halves its alpha, so alpha is set back to 1 after each halving;
		// paint keeps its hue at half brightness.
		Color col = data.paintcolor*0.5f;
		if(type == ItemType.paint)
		{
			col.a = 1;
			paintColor.color = col;
		}
		if(type == ItemType.wheel)
		{
			col = Color.white*0.5f;
			col.a = 1;
			paintColor.sprite = Resources.Load <Sprite>("Icon/"+data.icon);
			paintColor.SetNativeSize();
			paintColor.color = col;
		}
		if(type == ItemType.board)
		{
			col = Color.white*0.5f;
			col.a = 1;
			paintColor.SetNativeSize();
			paintColor.color = col;
		}
		col = Color.white*0.5f;
		col.a = 1;
		button.color = col;
		carlock.gameObject.SetActive(true);
		needmoney.text = string.Empty + data.money;

	}
	void SetUnLock()
	{
		paintColor.color = data.paintcolor;
		if(type == ItemType.wheel)
		{
			paintColor.sprite = Resources.Load <Sprite>("Icon/"+data.icon);
			paintColor.SetNativeSize();
			paintColor.color = Color.white;
        }
		if(type == ItemType.board)
		{
			paintColor.sprite = Resources.Load <Sprite>("Icon/Installed");
			paintColor.SetNativeSize();
			paintColor.color = Color.white;
		}
		button.color = Color.white;
		carlock.gameObject.SetActive(false);
	}
}
