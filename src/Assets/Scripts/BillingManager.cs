/*
 * Holds the coin-pack catalogue as parallel arrays indexed by pack number. It starts purchases
 * through BillingPlugin and adds coins when a purchase-success or reward callback arrives. The
 * object survives scene loads, and a duplicate destroys itself in Awake, so a single instance
 * handles the callbacks. Awake renames the object to its type name so it can be found by that
 * name.
 */
using UnityEngine;

public class BillingManager : MonoBehaviour {
	static public BillingManager instance;

	/// <summary>
	/// GOODS_ID, GOODS_PRICE and COINS_ADD are parallel arrays: index i of each describes the same
	/// pack. All three must keep GOODS_COUNT entries in the same order.
	/// </summary>
	public const int GOODS_COUNT = 6;
	static public string[] GOODS_ID = {"tennis_product_1", "tennis_product_2", "tennis_product_3", "tennis_product_4", "tennis_product_5", "tennis_product_6"};
	static public float[] GOODS_PRICE = {1.99f, 4.99f, 9.99f, 19.99f, 49.99f, 99.99f};
	static public int[] COINS_ADD = {200000, 550000, 1200000, 2600000, 7000000, 15000000};

	void Awake () {
		// singleton kept across scenes
		if (instance != null) {
			DestroyObject(gameObject);
		} else {
			instance = this;
			gameObject.name = GetType().ToString();
			DontDestroyOnLoad(this);

			createBilling();
		}
	}

	void OnDestroy() {
		if (this == instance)
		{
			instance = null;
		}
	}

	public void createBilling() {}

	public void closeBilling() {}

	/// <summary>
	/// id indexes GOODS_ID, so a value outside 0 to 5 throws before the plugin is reached.
	/// </summary>
	public void callBilling(int id) {
		BillingPlugin.Purchase(GOODS_ID[id]);
	}


	/// <summary>
	/// Maps the returned sku back to its pack index. For example, the third id gives index 2 and
	/// adds 1200000 coins. An unknown sku logs an error and adds nothing, and the early return adds
	/// coins at most once per call.
	/// </summary>
	public void onPurcaseSuccess(string purchaseSku) {
		Debug.Log("unity: onPurcaseSuccess " + purchaseSku);

		for (int i = 0; i < GOODS_ID.Length; i++) {
			if (purchaseSku.Equals(GOODS_ID[i])) {
				_doAddCoins(i);

				return;
			}
		}

		Debug.LogError("onPurcaseSuccess, but goods id return error");
	}

	/// <summary>
	/// Saves the new total before touching any UI. It then sets each screen's coinChange flag and
	/// sends addCoins to those screens found by name. GameObject.Find returns only active objects,
	/// and DontRequireReceiver keeps a missing handler from raising an error.
	/// </summary>
	public void _doAddCoins(int index) {
		GameData.savePlayerSumCoin(GameData.readPlayerSumCoin() + COINS_ADD[index]);
		GameData.Save();

		UI_buyCoin.coinChange = true;
		UI_Store.coinChange = true;
		UI_ChooseSet.coinChange = true;
		UI_TourInfo.coinChange = true;

		GameObject uibuyCoin = GameObject.Find("UI_BuyCoin");
		if (uibuyCoin != null) uibuyCoin.SendMessage("addCoins", SendMessageOptions.DontRequireReceiver);			
		GameObject chooseSet = GameObject.Find("ChooseSet");
		if (chooseSet != null) chooseSet.SendMessage("addCoins", SendMessageOptions.DontRequireReceiver);			
		GameObject tourInfo = GameObject.Find("TourInfo");
		if (tourInfo != null) tourInfo.SendMessage("addCoins", SendMessageOptions.DontRequireReceiver);			
		GameObject store = GameObject.Find("UI_Store");
		if (store != null) store.SendMessage("addCoins", SendMessageOptions.DontRequireReceiver);			
	}

	/// <summary>
	/// Follows the same save-and-refresh path as _doAddCoins, but adds a fixed 4000 coins.
	/// </summary>
	public void UnityPlayerdFinished() {
		GameData.savePlayerSumCoin(GameData.readPlayerSumCoin() + 4000);
		GameData.Save();

		UI_buyCoin.coinChange = true;
		UI_Store.coinChange = true;
		UI_ChooseSet.coinChange = true;
		UI_TourInfo.coinChange = true;

		GameObject uibuyCoin = GameObject.Find("UI_BuyCoin");
		if (uibuyCoin != null) uibuyCoin.SendMessage("addCoins", SendMessageOptions.DontRequireReceiver);			
		GameObject chooseSet = GameObject.Find("ChooseSet");
		if (chooseSet != null) chooseSet.SendMessage("addCoins", SendMessageOptions.DontRequireReceiver);			
		GameObject tourInfo = GameObject.Find("TourInfo");
		if (tourInfo != null) tourInfo.SendMessage("addCoins", SendMessageOptions.DontRequireReceiver);			
		GameObject store = GameObject.Find("UI_Store");
		if (store != null) store.SendMessage("addCoins", SendMessageOptions.DontRequireReceiver);			
	}

}
