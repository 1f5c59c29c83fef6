/*
 * Connects in-game purchases to the Android activity through JNI and applies their rewards. Awake
 * binds the current activity, calls getProviderCode and sets the CMCC, UNICOM or YOUKU flags that
 * JavaPayResult, showBillC and moreGame branch on. payAndroid records the product index in the
 * static billingInd and asks Java to pay. The result arrives later as a string in JavaPayResult,
 * which uses that same billingInd to add coins, unlock worlds or revive the car, then counts the
 * purchase and saves. Static helpers at the end wrap common activity calls.
 */
using UnityEngine;
using UnityEngine.UI;

public class Billing : MonoBehaviour {
	public static bool YOUKU = false;
	public static bool YOUKU_ZHIFUBAO = false;
	public static bool UNICOM = false;
	public static bool uopen = false;
	public static bool youKuPush = false;
	public static bool onceShopPushed = false;
	public static bool pushedOneKey = false;

	/// <summary>
	/// Product indices for the CMCC/UNICOM products; they also index packRewards and
	/// savedProperties.billBuyed.
	/// </summary>
	public static int COIN500 = 0;
	public static int COIN1500 = 1;
	public static int COIN3000 = 2;
	public static int COIN5000 = 3;
	public static int UNLOCK2 = 4;
	public static int UNLOCK3 = 5;
    public static int TE_HUI = 6;
    public static int XIAN_SHI = 7;
    public static int YOU_BA = 8;
	public static int MAN_JI = 9;
    public static int FU_HUO = 10;
    public static int TU_HAO = 11;
	/// <summary>
	/// Product indices for the YOUKU products, reusing 0 to 4; Awake moves YOU_BA, MAN_JI and
	/// FU_HUO to 5, 6 and 7 so they follow these.
	/// </summary>
	public static int COIN_100 = 0;
	public static int COIN_300 = 1;
	public static int CHANGWAN_2 = 2;
	public static int CHANGWAN_3 = 3;
	public static int CHANGWAN_X = 4;
	/// <summary>
	/// Coins per CMCC/UNICOM product index, e.g. billingInd 6 (TE_HUI) adds 2500 and 7 (XIAN_SHI)
	/// adds 4500; zero entries are products that grant no coins.
	/// </summary>
	private int[] packRewards = new int[]{500,1500,3000,5000,0,0,2500,4500,0,0,0,0};

	private GameObject can;
	public static bool CMCC = true;
	/// <summary>
	/// Index of the product whose payment is in flight; it is -1 until payAndroid sets it, and
	/// JavaPayResult reads it when the result arrives.
	/// </summary>
	public static int billingInd = -1;
	public static string invokePayResultName = "ScriptsHolder";
	public static string invokePayResultMethod = "JavaPayResult";

	[HideInInspector]
	public AndroidJavaClass ajc;
	[HideInInspector]
	public AndroidJavaObject ajo;
	public static string debug = "null";

	void Awake(){
		debug = "Awake";
		// Renumbering here, before any payment, keeps the YOUKU indices contiguous after
		// CHANGWAN_X (4); TU_HAO stays 11.
		if (YOUKU) {
			YOU_BA = 5;
			MAN_JI = 6;
			FU_HUO = 7;
		}
		// Renames this GameObject to invokePayResultName so Unity messages addressed by that
		// object name find this component.
		name = invokePayResultName;
		ajc = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		Debug.Log("what the fuck?");
		debug = "Start1";
		ajo = ajc.GetStatic<AndroidJavaObject> ("currentActivity");
		debug = "Start2";
		string title = ajo.Call<string> ("getTitle",0);
		debug = title;
		// A providerCode of 1 keeps CMCC and 3 switches to UNICOM; any other code leaves the flags
		// unchanged, so CMCC keeps its default of true.
		int providerCode = ajo.CallStatic<int>("getProviderCode");
		if(providerCode==1){//cmcc
			CMCC = true;
		}else if (providerCode == 3) {
			CMCC = false;
			UNICOM = true;
		}
	}

	// Use this for initialization
	void Start () {

	}
	/// <summary>
	/// Stores the index first because the Java result comes back later without it, and
	/// JavaPayResult depends on this value.
	/// </summary>
	public void payAndroid(int ind){
		billingInd = ind;
		ajo.CallStatic("pay",billingInd);
	}

	/// <summary>
	/// Passes the index to the PayCanvas singleton and does not touch billingInd.
	/// </summary>
	public void pay(int ind){
		PayCanvas.payCanvas.setPayCanvasShow (ind);
	}

	public void JavaPayResult(string s){
		Debug.Log("invoke JavaPayResult s=" + s);
		debug = "invoke JavaPayResult s=" + s;
		// Success means s is exactly "1": string.Compare returns 0 only on equality, so any other
		// text counts as failure.
		int res = string.Compare(s,"1");
		//res == 0 if equal ,=1,-1
		if(CMCC || UNICOM){
			if(res == 0){
				debug = "pay res success: billingInd = "+billingInd;
                GameStatus gameStatus = GameManager.Instance.GetGameStatus();
                SavedProperties savedProperties = gameStatus.savedProperties;
                if(billingInd == COIN500){
                    savedProperties.coins +=packRewards[billingInd];
				}else if(billingInd == COIN1500){
                    savedProperties.coins +=packRewards[billingInd];
				}else if(billingInd == COIN3000){
                    savedProperties.coins +=packRewards[billingInd];
				}else if(billingInd == COIN5000){
                    savedProperties.coins +=packRewards[billingInd];
				}else if(billingInd == UNLOCK2){
                    savedProperties.world2Unlocked = true;
					GameObject.Find ("gunrider.world5").SetActive (false);
				}else if(billingInd == UNLOCK3){
                    savedProperties.world3Unlocked = true;
					GameObject.Find("gunrider.world6").SetActive(false);
				}else if(billingInd == TE_HUI){
                    savedProperties.coins +=packRewards[billingInd];
                    savedProperties.world2Unlocked = true;
					GameObject.Find("TeHui").SetActive(false);
				}else if(billingInd == XIAN_SHI){
                    savedProperties.coins += packRewards[billingInd];
                    savedProperties.world3Unlocked = true;
					GameObject.Find("XianShi").SetActive(false);
				}else if(billingInd == YOU_BA){
                    // Stores today as year, month and day joined without padding, so month 3 day 7
                    // ends in "37" while month 11 day 2 ends in "112".
                    gameStatus.savedProperties.youBa = System.DateTime.Now.Year+""+System.DateTime.Now.Month+""+System.DateTime.Now.Day;
					GameObject.Find("YouBa").SetActive(false);
				}else if(billingInd == MAN_JI){
					GameObject garage = GameObject.Find("Garage");
					if (garage!=null){
						GarageController gc = garage.GetComponent<GarageController>();
						if (gc!=null){
							gc.OneKey();
						}
					}
				}else if(billingInd == FU_HUO){
					// The player's car object is found by the name MainCar followed by the saved
					// currentCar value.
					GameObject player = GameObject.Find("MainCar"+GameManager.Instance.GetGameStatus().savedProperties.currentCar);
					GenericCar playerController = player.GetComponent<GenericCar>();
					playerController.Relive();
				}else if(billingInd == TU_HAO){
                    savedProperties.world2Unlocked = true;
                    savedProperties.world3Unlocked = true;
					// Errors from these lookups are caught and logged so the purchase count and
					// save below still run.
					try{
						GameObject.Find("TeHui").SetActive(false);
						GameObject.Find("XianShi").SetActive(false);
						GameObject.Find("TuHao").SetActive(false);
					}catch(System.Exception e){
						Debug.LogError(e.StackTrace);
					}
				}
                // Every successful payment, whatever its index, increments its counter and saves;
                // OnGUI reads these counters to decide whether to show its button.
                gameStatus.savedProperties.billBuyed[billingInd]++;
                gameStatus.SaveGameStatus();
			}else{
				debug = "pay res failed:s=" + s +"| res="+res;

				// A failed revive payment ends the run by calling Dead on the car.
				if(billingInd == FU_HUO){
					GameObject player = GameObject.Find("MainCar"+GameManager.Instance.GetGameStatus().savedProperties.currentCar);
					GenericCar playerController = player.GetComponent<GenericCar>();
					playerController.Dead();	
				}
			}
		}else if(YOUKU){
			if(res == 0){
				debug = "pay res success: billingInd = "+billingInd;
                GameStatus gameStatus = GameManager.Instance.GetGameStatus();
                SavedProperties savedProperties = gameStatus.savedProperties;
				if (billingInd == COIN_100) {
                    savedProperties.coins +=100;
				} else if (billingInd == COIN_300) {
                    savedProperties.coins +=300;
				}else if(billingInd == CHANGWAN_2){
                    savedProperties.world2Unlocked = true;
					GameObject.Find ("gunrider.world5").SetActive (false);
                } else if (billingInd == CHANGWAN_3) {
                    savedProperties.world3Unlocked = true;
					GameObject.Find("gunrider.world6").SetActive(false);
				}else if(billingInd == CHANGWAN_X){
                    // CHANGWAN_X grants a fixed 4000 coins plus both worlds and hides the matching
                    // shop objects.
                    savedProperties.coins +=4000;
					GameObject.Find("gunrider.coins4").SetActive(false);
                    savedProperties.world2Unlocked = true;
					GameObject.Find ("gunrider.world5").SetActive (false);
                    savedProperties.world3Unlocked = true;
					GameObject.Find("gunrider.world6").SetActive(false);
				}else if(billingInd == YOU_BA){
                    gameStatus.savedProperties.youBa = System.DateTime.Now.Year+""+System.DateTime.Now.Month+""+System.DateTime.Now.Day;
				}else if(billingInd == MAN_JI){
                    GameObject garage = GameObject.Find ("Garage");
					if (garage!=null){
						GarageController gc = garage.GetComponent<GarageController>();
						if (gc!=null){
							gc.OneKey();
						}
					}
				}else if(billingInd == FU_HUO){
					GameObject player = GameObject.Find("MainCar"+GameManager.Instance.GetGameStatus().savedProperties.currentCar);
					GenericCar playerController = player.GetComponent<GenericCar>();
					playerController.Relive();
				}else if(billingInd == TU_HAO){
					GameObject.Find("gunrider.coins4").SetActive(false);
                    savedProperties.world2Unlocked = true;
					GameObject.Find ("gunrider.world5").SetActive (false);
                    savedProperties.world3Unlocked = true;
					GameObject.Find("gunrider.world6").SetActive(false);
				}
                gameStatus.savedProperties.billBuyed[billingInd]++;
                gameStatus.SaveGameStatus();
			}else{
				debug = "pay res failed:s=" + s +"| res="+res;
				if(billingInd == FU_HUO){
					GameObject player = GameObject.Find("MainCar"+GameManager.Instance.GetGameStatus().savedProperties.currentCar);
					GenericCar playerController = player.GetComponent<GenericCar>();
					playerController.Dead();	
				}
			}
		}
		

	}
	public void removeADClick(string s){
		
	}
	
	/// <summary>
	/// Loads the billing canvas prefab for the active provider and shows product ind through its
	/// BillingController.
	/// </summary>
	public void showBillC(int ind){
		if (CMCC || UNICOM) {
			can = (GameObject)Instantiate (Resources.Load ("BillingC/BillingCanvas"));
		} else if (YOUKU) {
			can = (GameObject)Instantiate (Resources.Load ("BillingC/YouKuBillingCanvas"));			
		}
		BillingController bc = can.GetComponent<BillingController>();
		bc.show(ind);	
	}
	
	public void moreGame(){
		if(YOUKU){
			Application.OpenURL("http://wan.youku.com/");
		}else if(CMCC || UNICOM){
			ajo.CallStatic("moreGame");	
		}		
	}
	
	public void exit(){
		ajo.CallStatic("exit");	
	}

	/// <summary>
	/// Stores showAD as false whatever b is; only a false b also asks Java to hide the ad.
	/// </summary>
	public void setShowAD(bool b){
        GameStatus gameStatus = GameManager.Instance.GetGameStatus();
        SavedProperties savedProperties = gameStatus.savedProperties;
		savedProperties.showAD = false;
		if(!b){
			hideAD();
		}
	}
	
	public void showAD(){
		ajo.CallStatic("showAD");	
	}
	public void hideAD(){
		ajo.CallStatic("hideAD");	
	}
	
	public void JavaGoShop(){
		if(YOUKU) {
			Instantiate(Resources.Load("BillingC/QuShangDian"));
		}
	}

	void OnGUI(){
		// The button is drawn only under YOUKU without YOUKU_ZHIFUBAO, and only until some product
		// has been bought once; the loop stops at the first positive counter.
		if(YOUKU && !YOUKU_ZHIFUBAO){
			bool bool2 = false;
			GameStatus gameStatus = GameManager.Instance.GetGameStatus();
            SavedProperties savedProperties = gameStatus.savedProperties;
            for (int i = 0; i < gameStatus.savedProperties.billBuyed.Length; i++)
            {
                if (gameStatus.savedProperties.billBuyed[i] > 0)
                {
					bool2 = true;
					break;
				}
			}
			if(!bool2){
				// A 60 by 30 button anchored to the bottom-right corner; pressing it runs
				// JavaGoShop.
				if(GUI.Button(new Rect(Screen.width-60,Screen.height-30, 60, 30), "去掉广告")){
					JavaGoShop();
				}
			}
		}
	}



	/// <summary>
	/// Returns the current Unity activity on Android and null elsewhere; the helpers below return
	/// early, or return null, when it is null.
	/// </summary>
	public static AndroidJavaObject Current()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			var unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			var activity = unity.GetStatic<AndroidJavaObject>("currentActivity");
			return activity;
		}
		return null;
	}
	
	/// <summary>
	/// Reads the static field activity_name from the Java class package_name; unlike Current, it
	/// does no platform check.
	/// </summary>
	public static AndroidJavaObject GetActivity(string package_name, string activity_name)
	{
		var activity = new AndroidJavaClass(package_name);
		var static_activity = activity.GetStatic<AndroidJavaObject>(activity_name);
		return static_activity;
	}
	
	public static void RunOnUIThread(AndroidJavaRunnable r)
	{
		var activity = Current();
		if(activity == null)
			return;
		activity.Call("runOnUiThread", r);
	}
	
	public static string getPackageName()
	{
		var activity = Current();
		if(activity == null)
			return null;
		
		return activity.Call<string>("getPackageName");
	}
	
	public static void DisableScreenLock()
	{
		var activity = Current();
		if(activity == null)
			return;
		
		var window = activity.Call<AndroidJavaObject>("getWindow");
		window.Call("addFlags", 128); //android.view.WindowManager.LayoutParams.FLAG_KEEP_SCREEN_ON (0x00000080)
	}
	
	/// <summary>
	/// Returns the path of the external storage directory on Android; other platforms get the fixed
	/// fallback path below.
	/// </summary>
	public static string GetStoragePath()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			AndroidJavaClass file_class = new AndroidJavaClass("android.os.Environment");
			var d = file_class.CallStatic<AndroidJavaObject>("getExternalStorageDirectory");
			return d.Call<string>("getPath");
		}
		return "d:/movie";
	}

}
