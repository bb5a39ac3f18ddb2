/*
 * Runs the garage screen: it loads every car record from the "Car" schema, spawns one display
 * model per car, and keeps nowCar pointing at the car being shown, which the other methods read
 * through cars[nowCar]. Scroller drag ends, tab buttons and notifications all lead back to
 * FreashPage, which rebuilds the model, lock overlay, purchase buttons and stat bars from the
 * current car's data. Purchases go through money, gold, a rewarded ad or a billing call whose
 * success callback runs whatever action was stored in buySucceedAction. Paint, wheel and image
 * picks are previewed in the now* slots, while the temp* slots keep the last unlocked pick.
 */
using DarkTonic.MasterAudio;
using DG.Tweening;
using EnhancedUI.EnhancedScroller;
using milaTor.Widget;
using GameDataEditor;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Garage : SDKComponent
{
	/// <summary>
	/// Set in Awake to the most recently woken Garage, so other components can reach it statically.
	/// </summary>
	public static Garage garage;
	/// <summary>
	/// Index shared by cars and carShows; Awake builds both lists in the same order, so one index
	/// selects both the data and its model.
	/// </summary>
	public int nowCar;

	/// <summary>
	/// Filled in Awake in schema key order; that order defines car indexes for nowCar, the buy-car
	/// scroller and firstPurchaseReward.
	/// </summary>
	public List<GDECarData> cars = new List<GDECarData> ();

	public List<GameObject> carShows = new List<GameObject> ();

	public Transform busSpace;

	public Transform ccamera;

	public Text carNeedMoney;

	public Text carNeedGold;

	public Slider speedLevel;

	public Slider speedMaxLevel;

	public Slider handlLevel;

	public Slider handlMaxLevel;

	public Slider speedLevel2;

	public Slider speedMaxLevel2;

	public Slider handlLevel2;

	public Slider handlMaxLevel2;

	public Image m_level;

	public RectTransform speed_goldline;

	public RectTransform handl_goldline;

	public RectTransform speed_goldline2;

	public RectTransform handl_goldline2;

	public Vector3 speed_startPosition;

	public Vector3 speed_endPosition;

	public Vector3 handl_startPosition;

	public Vector3 handl_endPosition;

	public Vector3 speed_startPosition2;

	public Vector3 speed_endPosition2;

	public Vector3 handl_startPosition2;

	public Vector3 handl_endPosition2;

	public Text upDateNeedMoney;

	public Text fullDateNeedMoney;

	public string loadScenename = "scene1";

	/// <summary>
	/// True while the CarLock tween is shown; FreashPage checks it so the show and hide tweens play
	/// only when the lock state changes.
	/// </summary>
	private bool isnowPageLock;

	public EnhancedScroller buyCarScroller;

	public EnhancedScroller paintScroller;

	public EnhancedScroller wheelScroller;

	public EnhancedScroller imageScroller;

	public ThreeStateButton paintButton;

	public ThreeStateButton wheelButton;

	public ThreeStateButton imageButton;

	public ThreeStateButton upgredeButton;

	public ThreeStateButton buyCarButton;

	public BuyCarControl CarControl;

	public PaintItemControl paintItemControl;

	public WheelItemControl wheelControl;

	public ImageItemControl imageItemControl;

	public Button cashBuyCarButton;

	public Button realMoneyBuyCarButton;

	public Button claimCarButton;

	public Button goldBuyCarButton;

	public GameObject watchButton;

	public Text CarNeedRealMoneyText;

	public Button GoldButton;

	public BGMStayCtrl bgmManage;

	/// <summary>
	/// Read and advanced by JumpToCar; it grows by one on each call.
	/// </summary>
	public int index;

	/// <summary>
	/// Stored just before a billing request and run by BuySucceeded, so one billing callback can
	/// unlock a car, max its level or unlock every car.
	/// </summary>
	public UnityAction buySucceedAction;

	public GameObject unlockAllCarButton;

	/// <summary>
	/// Purchase id sent to billing for the unlock-all offer.
	/// </summary>
	public string buyAllCarKey;

	public void Awake ()
	{
		Debug.Log ("ntwrertwowcar----->>>" + Main.Sington ().GetUserData ().nowcar);
		List<string> keys = Main.Sington ().GetKeysBySchema ("Car");
		garage = this;
		for (int i = 0; i < keys.Count; i++) {
			GDECarData car = null;
			GDEDataManager.DataDictionary.TryGetCustom (keys [i], out car);
			cars.Add (car);
		}
		// A show model is made for each car from "ShowBus/" plus its toshow name; nowCar becomes
		// the index whose Key matches the saved nowcar, and keeps its prior value if none matches.
		for (int i = 0; i < cars.Count; i++) {
			GameObject carShow = (GameObject)Object.Instantiate (Resources.Load ("ShowBus/" + cars [i].toshow));
			carShow.transform.SetParent (busSpace, false);
			carShows.Add (carShow);
			if (cars [i].Key == Main.Sington ().GetUserData ().nowcar) {
				nowCar = i;
				Debug.Log ("nowcar----->>>" + nowCar);
			}
		}
	}

	private void Start ()
	{
		// The page is built and the buy-car tab selected before any observers or listeners are
		// attached.
		FreashPage ();
		BuyCarClick ();
		NotificationCenter.DefaultCenter.AddObserver (this, "ChangeColor");
		NotificationCenter.DefaultCenter.AddObserver (this, "ChangeWheel");
		NotificationCenter.DefaultCenter.AddObserver (this, "ChangeImage");
		NotificationCenter.DefaultCenter.AddObserver (this, "ChangeBoard");
		NotificationCenter.DefaultCenter.AddObserver (this, "FreashPage");
		buyCarScroller.DragEndEvent += BuyCarDragEnd;
		paintScroller.DragEndEvent += PaintDragEnd;
		wheelScroller.DragEndEvent += WheelDragEnd;
		imageScroller.DragEndEvent += ImageDragEnd;
		paintButton._button.onClick.AddListener (PaintClick);
		wheelButton._button.onClick.AddListener (WheelClick);
		imageButton._button.onClick.AddListener (ImageClick);
		upgredeButton._button.onClick.AddListener (UpgradeClick);
		buyCarButton._button.onClick.AddListener (BuyCarClick);

		// Both delays pass true for ignoreTimeScale, so they run even while the time scale is 0;
		// after 1s the car scroller jumps to the saved car, and half a second later the page is
		// rebuilt for it.
		DOVirtual.DelayedCall (1f, delegate() {
			CarControl.JumpTo (GetNowCarNum ());
			DOVirtual.DelayedCall (0.5f, delegate() {
				FreashPage ();
			}, true);
		}, true);

		// At 2s the daily spin opens once per session, guarded by the static HasOpenSpinPanel
		// flag; on the first entry of the day the top widget is popped and the daily panel pushed.
		DOVirtual.DelayedCall (2f, delegate() {
			if (!DailyLotteryReward.HasOpenSpinPanel) {
				FindObjectOfType<TopBarW> ().OnDailySpinClick ();
				DailyLotteryReward.HasOpenSpinPanel = true;
			}
			if (DailyBonusControl.TodayIsFirstEnterGame ()) {
				WidgetManager.Instance.Pop(true);
				FindObjectOfType<TopBarW>().ToggleBackButtonClicked(true);
				WidgetManager.Instance.Push(WidgetName.DailyPanel, true, true, false, false);
			}
		}, true);

		// The PlayerPrefs counter rises only when the tip is actually shown, so a skipped attempt
		// is retried on the next Start.
		if (PlayerPrefs.GetInt ("ShowGarageTip1", 0) < 1) {
			Invoke ("ShowGarageTip1", 1f);
		}
	}

	[ContextMenu("ShowGarageTip1")]
	public void ShowGarageTip1 ()
	{
		// The tip appears only when no widget is stacked and the first-purchase button check
		// passes.
		if (WidgetManager.Instance.nowStackSize == 0) {
			if (FirstPurchaseSingleton.instance.CheckButtonState ()) {
				GameObject tip = (GameObject)Object.Instantiate (Resources.Load ("Garege_Tip1"));
				tip.name = "first purchase guide";
				PlayerPrefs.SetInt ("ShowGarageTip1", PlayerPrefs.GetInt ("ShowGarageTip1", 0) + 1);
			}
		}
	}

	public void JumpToCar ()
	{
		// From index 0, the first call jumps the car scroller to car 1, the next to car 2, and so
		// on.
		index++;
		CarControl.JumpTo (index);
	}

	/// <summary>
	/// Selects car i, rebuilds the page, then refreshes each item control with true so their lists
	/// follow the new car.
	/// </summary>
	public void BuyCarDragEnd (int i)
	{
		nowCar = i;
		FreashPage ();
		paintItemControl.FreshView (true);
		wheelControl.FreshView (true);
		imageItemControl.FreshView (true);
	}

	public void PaintDragEnd (int i)
	{
		// Takes item i of the current car's paint list and looks for its key in active cell slot
		// 3, then slot 2; a match is clicked as a paint item so ChangeColor applies it. With no
		// match nothing is clicked, though the page still refreshes. activeCellViews needs at
		// least four entries here.
		GDEItemData item = cars [nowCar].paint_list [i];
		CarItemsView carItemsView = paintScroller.activeCellViews [3] as CarItemsView;
		if (carItemsView._data.Key == item.Key) {
			carItemsView.type = CarItemsView.ItemType.paint;
			carItemsView.OnClick ();
		} else {
			CarItemsView carItemsView2 = paintScroller.activeCellViews [2] as CarItemsView;
			if (carItemsView2._data.Key == item.Key) {
				carItemsView2.type = CarItemsView.ItemType.paint;
				carItemsView2.OnClick ();
			}
		}
		FreashPage ();
	}

	public void WheelDragEnd (int i)
	{
		// Same lookup as PaintDragEnd, over the wheel list and wheel scroller, clicking the match
		// as a wheel item.
		GDEItemData item = cars [nowCar].wheel_list [i];
		CarItemsView carItemsView = wheelScroller.activeCellViews [3] as CarItemsView;
		if (carItemsView._data.Key == item.Key) {
			carItemsView.type = CarItemsView.ItemType.wheel;
			carItemsView.OnClick ();
		} else {
			CarItemsView carItemsView2 = wheelScroller.activeCellViews [2] as CarItemsView;
			if (carItemsView2._data.Key == item.Key) {
				carItemsView2.type = CarItemsView.ItemType.wheel;
				carItemsView2.OnClick ();
			}
		}
		FreashPage ();
	}

	public void ImageDragEnd (int i)
	{
		// Same lookup as PaintDragEnd, over the image list and image scroller, clicking the match
		// as an image item.
		GDEItemData item = cars [nowCar].image_list [i];
		CarItemsView carItemsView = imageScroller.activeCellViews [3] as CarItemsView;
		if (carItemsView._data.Key == item.Key) {
			carItemsView.type = CarItemsView.ItemType.image;
			carItemsView.OnClick ();
		} else {
			CarItemsView carItemsView2 = imageScroller.activeCellViews [2] as CarItemsView;
			if (carItemsView2._data.Key == item.Key) {
				carItemsView2.type = CarItemsView.ItemType.image;
				carItemsView2.OnClick ();
			}
		}
		FreashPage ();
	}

	/// <summary>
	/// Returns the position of temppaint in paint_list by key, or 0 when it is absent or the list
	/// is empty; temppaint holds the last unlocked paint, so the tab reopens on it rather than on a
	/// locked preview.
	/// </summary>
	public int GetNowPaintNumber ()
	{
		for (int i = 0; i < cars[nowCar].paint_list.Count; i++) {
			if (cars [nowCar].paint_list [i].Key == cars [nowCar].temppaint.Key) {
				return i;
			}
		}
		return 0;
	}

	/// <summary>
	/// Same search as GetNowPaintNumber, over wheel_list with tempwheel's key, falling back to 0.
	/// </summary>
	public int GetNowWheelNumber ()
	{
		Debug.Log ("cars[nowCar].nowwheel.Key:" + cars [nowCar].nowwheel.Key);
		for (int i = 0; i < cars[nowCar].wheel_list.Count; i++) {
			Debug.Log ("cars[nowCar].nowwheel.Key:" + cars [nowCar].nowwheel.Key);
			if (cars [nowCar].wheel_list [i].Key == cars [nowCar].tempwheel.Key) {
				return i;
			}
		}
		return 0;
	}

	/// <summary>
	/// Finds the saved car key in cars, falling back to 0; Start uses it to scroll to the saved
	/// car.
	/// </summary>
	public int GetNowCarNum ()
	{
		for (int i = 0; i < cars.Count; i++) {
			if (cars [i].Key == Main.Sington ().GetUserData ().nowcar) {
				return i;
			}
		}
		return 0;
	}

	/// <summary>
	/// Same search over image_list with tempimage's key, falling back to 0.
	/// </summary>
	public int GetNowImageNumber ()
	{
		for (int i = 0; i < cars[nowCar].image_list.Count; i++) {
			if (cars [nowCar].image_list [i].Key == cars [nowCar].tempimage.Key) {
				return i;
			}
		}
		return 0;
	}

	public void OnRealMoneyBuy ()
	{
		// The callback is stored before billing starts, so BuySucceeded can grant the car once
		// payment completes.
		buySucceedAction = BuyCarAction;
		SDKManager.Instance ().BillItem (this, GetNowCar ().unLockItem.purchaseId);
		AnalyticsEvent.LogUnlockItemClickEvent ("Vehicle", "ByDollar");
	}

	/// <summary>
	/// A locked car is unlocked and its unlock item passed to Main.SellUnlockItems; an unlocked car
	/// is instead set to the top level, 5. Both cases post PurchaseRewardEvent.
	/// </summary>
	public void BuyCarAction ()
	{
		if (!GetNowCar ().isunlcok) {
			GetNowCar ().isunlcok = true;
			FreashPage ();
			MasterAudio.PlaySound ("Buy", 1f, null, 0f, null, false, false);
			Main.SellUnlockItems (GetNowCar().unLockItem);
		} else {
			cars [nowCar].nowLevel = 5;
			FreashPage ();
			MasterAudio.PlaySound ("upgrade", 1f, null, 0f, null, false, false);
		}
		NotificationCenter.DefaultCenter.PostNotification (this, "PurchaseRewardEvent");
		AnalyticsEvent.LogUnlockItemSuccessEvent ("Vehicle", "ByDollar");
	}

	public override void BuySucceeded ()
	{
		// Runs the action stored by OnRealMoneyBuy or BuyAllCarButtonClicked, so one of them must
		// have run first.
		buySucceedAction ();
	}

	public void Play ()
	{
		// The car key is saved before CheckCarSurface drops any locked preview; the current widget
		// is then swapped for the mode selection panel.
		Main.Sington ().GetUserData ().nowcar = GetNowCar ().Key;
		CheckCarSurface ();
		FreashPage ();

		WidgetManager.Instance.Pop (true);
		WidgetManager.Instance.Push (WidgetName.ModesSelectPanel, true, true, false, false);
	}

	public void Play2 ()
	{
		// Play2 and Play3 differ only in which isaddxmode flag is 1; both start at level 1 and
		// load ingame2 through the Loading scene.
		PlayerPrefs.SetInt ("isaddxmode", 1);
		PlayerPrefs.SetInt ("isaddxmode2", 0);
		CheckCarSurface ();
		Main.Sington ().GetUserData ().nowcar = GetNowCar ().Key;
		Main.Sington ().GetUserData ().nowlevel = 1;
		Loading.LoadScene ("ingame2", "Loading");
	}

	public void Play3 ()
	{
		PlayerPrefs.SetInt ("isaddxmode", 0);
		PlayerPrefs.SetInt ("isaddxmode2", 1);
		CheckCarSurface ();
		Main.Sington ().GetUserData ().nowcar = GetNowCar ().Key;
		Main.Sington ().GetUserData ().nowlevel = 1;
		Loading.LoadScene ("ingame2", "Loading");
	}

	public void CheckCarSurface ()
	{
		// If any of the three now* parts is locked, all three revert to their temp* values. Picks
		// made through ChangeColor and its siblings already match temp when unlocked, so only the
		// locked preview changes: an unlocked paint with a locked wheel keeps the paint and
		// restores the previous wheel.
		if (!cars [nowCar].nowpaint.isunlcok || !cars [nowCar].nowwheel.isunlcok || !cars [nowCar].nowimage.isunlcok) {
			cars [nowCar].nowpaint = cars [nowCar].temppaint;
			cars [nowCar].nowwheel = cars [nowCar].tempwheel;
			cars [nowCar].nowimage = cars [nowCar].tempimage;
		}
		NotificationCenter.DefaultCenter.PostNotification (this, "FreashPartyBusSurface");
	}

	private void ChangeColor (NotificationCenter.Notification note)
	{
		// The sender must be a CarItemsView or the cast throws. A different paint is always
		// previewed in nowpaint, but only an unlocked one is stored in temppaint.
		if (GetNowCar ().nowpaint != ((CarItemsView)note.sender)._data) {
			MasterAudio.PlaySound ("Paint", 1f, null, 0f, null, false, false);
			if (((CarItemsView)note.sender)._data.isunlcok) {
				GetNowCar ().temppaint = ((CarItemsView)note.sender)._data;
			}
			GetNowCar ().nowpaint = ((CarItemsView)note.sender)._data;
			NotificationCenter.DefaultCenter.PostNotification (this, "FreashPartyBusSurface");
		}
	}

	private void ChangeWheel (NotificationCenter.Notification note)
	{
		// Same rule as ChangeColor for wheels: locked wheels are previewed but never stored in
		// tempwheel.
		if (GetNowCar ().nowwheel != ((CarItemsView)note.sender)._data) {
			MasterAudio.PlaySound ("WheelUpdate", 1f, null, 0f, null, false, false);
			if (((CarItemsView)note.sender)._data.isunlcok) {
				GetNowCar ().tempwheel = ((CarItemsView)note.sender)._data;
			}
			GetNowCar ().nowwheel = ((CarItemsView)note.sender)._data;
			NotificationCenter.DefaultCenter.PostNotification (this, "FreashPartyBusSurface");
		}
	}

	private void ChangeImage (NotificationCenter.Notification note)
	{
		// Same rule as ChangeColor for images: locked images are previewed but never stored in
		// tempimage.
		if (GetNowCar ().nowimage != ((CarItemsView)note.sender)._data) {
			MasterAudio.PlaySound ("Paint", 1f, null, 0f, null, false, false);
			if (((CarItemsView)note.sender)._data.isunlcok) {
				GetNowCar ().tempimage = ((CarItemsView)note.sender)._data;
			}
			GetNowCar ().nowimage = ((CarItemsView)note.sender)._data;
			NotificationCenter.DefaultCenter.PostNotification (this, "FreashPartyBusSurface");
		}
	}

	public GDECarData GetNowCar ()
	{
		return this.cars [nowCar];
	}

	public void OnGiftCarClaim ()
	{
		FindObjectOfType<TopBarW>().OnFirstPuechaseClick();
	}

	public void FreashPage ()
	{
		CarControl.freshData ();
		paintItemControl.FreshView (false);
		wheelControl.FreshView (false);
		imageItemControl.FreshView (false);
		// Every model is hidden, then only the current car's is shown again.
		for (int i = 0; i < carShows.Count; i++) {
			carShows [i].gameObject.SetActive (false);
		}
		carShows [nowCar].gameObject.SetActive (true);
		if (cars [nowCar].isunlcok) {
			if (isnowPageLock) {
				UITween.HideTween ("CarLock");
				isnowPageLock = false;
			}
			// Unlocked cars with the gold unlock type hide the image tab; other unlocked cars and
			// every locked car show it.
			if (cars [nowCar].unLockItem.unlockType.Key == "gold") {
				this.imageButton.gameObject.SetActive (false);
			} else {
				this.imageButton.gameObject.SetActive (true);
			}
		} else {
			// A locked car shows one purchase route: claim for Gift, watch for WatchAd, otherwise
			// both the cash and real-money buttons.
			if (cars [nowCar].unLockItem.unlockType.Key == "Gift") {
				claimCarButton.gameObject.SetActive (true);
				cashBuyCarButton.gameObject.SetActive (false);
				goldBuyCarButton.gameObject.SetActive (false);
				realMoneyBuyCarButton.gameObject.SetActive (false);
				watchButton.SetActive (false);
			} else if (cars [nowCar].unLockItem.unlockType.Key == "WatchAd") {
				claimCarButton.gameObject.SetActive (false);
				cashBuyCarButton.gameObject.SetActive (false);
				goldBuyCarButton.gameObject.SetActive (false);
				realMoneyBuyCarButton.gameObject.SetActive (false);
				watchButton.SetActive (true);
			} else {
				claimCarButton.gameObject.SetActive (false);
				cashBuyCarButton.gameObject.SetActive (true);
				goldBuyCarButton.gameObject.SetActive (false);
				realMoneyBuyCarButton.gameObject.SetActive (true);
				watchButton.SetActive (false);
			}
			this.imageButton.gameObject.SetActive (true);
			if (!isnowPageLock) {
				UITween.ShowTween ("CarLock");
				isnowPageLock = true;
			}
			NotificationCenter.DefaultCenter.PostNotification (this, "ResetCamera");
		}
		upDateNeedMoney.text = string.Empty + cars [nowCar].upDateMoney;
		// At level 5 or above the upgrade button hides and the "Two" tween shows.
		if (cars [nowCar].nowLevel >= 5) {
			UITween.ShowTween ("Two");
			UITween.HideTween ("UpgradeButton");
		} else {
			UITween.ShowTween ("UpgradeButton");
		}
		// Stats grow linearly per level: speed 40, speedAdd 4 and level 2 give speed 48 and a
		// level-5 maximum of 60, so the bars read 48/70 ≈ 0.69 and 60/70 ≈ 0.86. Handling works
		// the same way with divisor 60.
		float speed = cars [nowCar].speed + cars [nowCar].nowLevel * cars [nowCar].speedAdd;
		float maxSpeed = cars [nowCar].speed + 5f * cars [nowCar].speedAdd;
		float handling = cars [nowCar].handl + cars [nowCar].nowLevel * cars [nowCar].handlAdd;
		float maxHandling = cars [nowCar].handl + 5f * cars [nowCar].handlAdd;
		speedLevel.value = speed / 70f;
		speedMaxLevel.value = maxSpeed / 70f;
		handlLevel.value = handling / 60f;
		handlMaxLevel.value = maxHandling / 60f;

		speedLevel2.value = speed / 70f;
		speedMaxLevel2.value = maxSpeed / 70f;
		handlLevel2.value = handling / 60f;
		handlMaxLevel2.value = maxHandling / 60f;
		// Only the second bar set moves its gold markers; Vector3.Lerp clamps the fraction to
		// 0..1, and z is dropped on the Vector2 assignment.
		speed_goldline2.anchoredPosition = Vector3.Lerp (speed_startPosition2, speed_endPosition2, speedLevel2.value);
		handl_goldline2.anchoredPosition = Vector3.Lerp (handl_startPosition2, handl_endPosition2, handlLevel2.value);

		// Level 3 fills 0.6 of the level image.
		m_level.fillAmount = cars [nowCar].nowLevel / 5f;
		// Both price texts show unLockItem.coin; BuyCarYes picks gold or money from the unlock
		// type.
		carNeedMoney.text = string.Empty + cars [nowCar].unLockItem.coin;
		carNeedGold.text = string.Empty + cars [nowCar].unLockItem.coin;
		CarNeedRealMoneyText.text = GetNowCar ().unLockItem.usd;
		if (cars [nowCar].unLockItem.coin == 0) {
			UITween.ShowTween ("OnlyMoney");
		} else {
			UITween.HideTween ("OnlyMoney");
		}
		// The unlock-all button stays visible while any car is locked.
		unlockAllCarButton.SetActive (SetUnlockAllCarButtonSet ());
	}

	public void OnFullUpdate ()
	{
		Debug.Log (GetNowCar ().fullUpdatekey);
		// The reward is applied later in OnRewardAdCompleted.
		SDKManager.Instance ().WatchRewardAd (this);
	}

	public override void OnRewardAdCompleted ()
	{
		// The level rises by one, capped at 5.
		if (cars [nowCar].nowLevel < 5) {
			cars [nowCar].nowLevel++;
		}
		FreashPage ();
		MasterAudio.PlaySound ("upgrade", 1f, null, 0f, null, false, false);
	}

	public void OnClickUpdate ()
	{
		UpgradeYes ();
	}

	private void UpgradeYes ()
	{
		// When the money covers upDateMoney, the cost is deducted and the level raised by one;
		// otherwise an info window offers the shop.
		if (Main.Sington ().GetUserData ().money >= cars [nowCar].upDateMoney) {
			Main.Sington ().GetUserData ().money -= cars [nowCar].upDateMoney;
			cars [nowCar].nowLevel++;
			FreashPage ();
			MasterAudio.PlaySound ("upgrade", 1f, null, 0f, null, false, false);
		} else {
			InfoWindowsCtrl.AddInfo (gameObject, "Not enough cash!\nDo you want to buy some?", "GoShop", false, string.Empty);
		}
	}


	public void BuyCar ()
	{
		BuyCarYes ();
	}

	private void BuyCarYes ()
	{
		// Gold-type cars are priced in gold, every other type in money, both at unLockItem.coin;
		// for example, money 500 and a price of 300 unlocks the car and leaves 200.
		if (cars [nowCar].unLockItem.unlockType.Key == "gold") {
			if (Main.Sington ().GetUserData ().gold >= cars [nowCar].unLockItem.coin) {
				Main.Sington ().GetUserData ().gold -= cars [nowCar].unLockItem.coin;
				cars [nowCar].isunlcok = true;
				FreashPage ();
				MasterAudio.PlaySound ("Buy", 1f, null, 0f, null, false, false);
			} else {
				InfoWindowsCtrl.AddInfo (gameObject, "NOT ENOUGH GOLD\nGold can be earned in X MODE", string.Empty, true, string.Empty);
			}
		} else if (Main.Sington ().GetUserData ().money >= cars [nowCar].unLockItem.coin) {
			Main.Sington ().GetUserData ().money -= cars [nowCar].unLockItem.coin;
			cars [nowCar].isunlcok = true;
			FreashPage ();
			MasterAudio.PlaySound ("Buy", 1f, null, 0f, null, false, false);
		} else {
			InfoWindowsCtrl.AddInfo (gameObject, "NOT ENOUGH CASH\nDo you want to buy some?", "GoShop", false, string.Empty);
		}
	}

	public void WatchAdUnlockCar ()
	{
		// Unlocks the current car without any balance check.
		cars [nowCar].isunlcok = true;
		FreashPage ();
		MasterAudio.PlaySound ("Buy", 1f, null, 0f, null, false, false);
	}

	private void GoShop ()
	{
		WidgetManager.Instance.Push(WidgetName.ShopPanle, true, false, false, false);
	}

	/// <summary>
	/// Each tab handler shows its own banner, hides the others and marks only its own button
	/// chosen.
	/// </summary>
	public void PaintClick ()
	{
		GoldButton.gameObject.SetActive (false);
		UITween.ShowTween ("PaintBanner");
		UITween.HideTween ("WheelBanner");
		UITween.HideTween ("BuyCarBanner");
		UITween.HideTween ("UpgardeBanner");
		UITween.HideTween ("ImageBanner");
		this.paintButton.SetChoosed (true);
		this.wheelButton.SetChoosed (false);
		this.imageButton.SetChoosed (false);
		this.upgredeButton.SetChoosed (false);
		this.buyCarButton.SetChoosed (false);

		// Scrolls to the last unlocked paint, then replays PaintDragEnd for it so the centred cell
		// is clicked as if dragged there.
		int index = GetNowPaintNumber();
		paintItemControl.JumpTo(index);

		paintScroller.RefreshActive();
		PaintDragEnd(index);
	}

	public void WheelClick ()
	{
		GoldButton.gameObject.SetActive (false);
		UITween.HideTween ("PaintBanner");
		UITween.ShowTween ("WheelBanner");
		UITween.HideTween ("BuyCarBanner");
		UITween.HideTween ("UpgardeBanner");
		UITween.HideTween ("ImageBanner");
		this.paintButton.SetChoosed (false);
		this.wheelButton.SetChoosed (true);
		this.imageButton.SetChoosed (false);
		this.upgredeButton.SetChoosed (false);
		this.buyCarButton.SetChoosed (false);

		// Scrolls to the last unlocked wheel and replays WheelDragEnd for it.
		int index = GetNowWheelNumber();
		wheelControl.JumpTo(index);

		wheelScroller.RefreshActive();
		WheelDragEnd(index);
	}

	public void ImageClick ()
	{
		GoldButton.gameObject.SetActive (false);
		UITween.HideTween ("PaintBanner");
		UITween.HideTween ("WheelBanner");
		UITween.HideTween ("BuyCarBanner");
		UITween.HideTween ("UpgardeBanner");
		UITween.ShowTween ("ImageBanner");
		this.paintButton.SetChoosed (false);
		this.wheelButton.SetChoosed (false);
		this.imageButton.SetChoosed (true);
		this.upgredeButton.SetChoosed (false);
		this.buyCarButton.SetChoosed (false);

		// Scrolls to the last unlocked image and replays ImageDragEnd for it.
		int index = GetNowImageNumber();
		imageItemControl.JumpTo(index);

		imageScroller.RefreshActive();
		ImageDragEnd(index);
	}

	public void UpgradeClick ()
	{
		UITween.HideTween ("PaintBanner");
		UITween.HideTween ("WheelBanner");
		UITween.HideTween ("BuyCarBanner");
		UITween.HideTween ("ImageBanner");
		UITween.ShowTween ("UpgardeBanner");
		// "Two" shows only once the car has reached level 5 or more.
		if (cars [nowCar].nowLevel >= 5) {
			UITween.ShowTween ("Two");
		} else {
			UITween.HideTween ("Two");
		}
		this.paintButton.SetChoosed (false);
		this.wheelButton.SetChoosed (false);
		this.imageButton.SetChoosed (false);
		this.upgredeButton.SetChoosed (true);
		this.buyCarButton.SetChoosed (false);
		WatchAdToUnlockItem.CloseInfo ();
	}

	public void BuyCarClick ()
	{
		UITween.HideTween ("PaintBanner");
		UITween.HideTween ("WheelBanner");
		UITween.HideTween ("ImageBanner");
		UITween.ShowTween ("BuyCarBanner");
		UITween.HideTween ("UpgardeBanner");
		this.paintButton.SetChoosed (false);
		this.wheelButton.SetChoosed (false);
		this.imageButton.SetChoosed (false);
		this.upgredeButton.SetChoosed (false);
		this.buyCarButton.SetChoosed (true);
		// The page is rebuilt so the purchase buttons match the current car.
		FreashPage ();
		WatchAdToUnlockItem.CloseInfo ();
	}

	public void firstPurchaseReward ()
	{
		// Unlocks the first two cars, so the list needs at least two entries.
		cars [0].isunlcok = true;
		cars [1].isunlcok = true;

	}

	public void BuyAllCar ()
	{
		// Every car is unlocked and each unlock item passed to Main.SellUnlockItems, including
		// cars that were already unlocked.
		for (int i = 0; i < cars.Count; i++) {
			cars [i].isunlcok = true;
			Main.SellUnlockItems (cars [i].unLockItem);
		}
		FreashPage ();
		NotificationCenter.DefaultCenter.PostNotification (this, "PurchaseRewardEvent");
		MasterAudio.PlaySound ("Buy", 1f, null, 0f, null, false, false);
		unlockAllCarButton.SetActive (SetUnlockAllCarButtonSet ());
		AnalyticsEvent.LogUnlockItemSuccessEvent ("All Vehicle", "ByDollar");
	}

	public void BuyAllCarButtonClicked ()
	{
		// The callback is stored before billing, so BuySucceeded runs BuyAllCar.
		buySucceedAction = BuyAllCar;
		SDKManager.Instance ().BillItem (this, buyAllCarKey);
		AnalyticsEvent.LogUnlockItemClickEvent ("All Vehicle", "ByDollar");
	}

	public bool SetUnlockAllCarButtonSet()
	{
		// True while any car is still locked; an empty list gives false.
		bool result = false;
		for (int i = 0; i < cars.Count; i++) {
			if (!cars [i].isunlcok) {
				result = true;
				break;
			}
		}
		return result;
	}
}
