/*
 * Holds game-wide shared state in statics so other scripts can read it without a reference to this
 * object. Start runs these steps in order: it copies inspector assets into statics, scales the GUI
 * skin's fonts to the screen, loads the invert-Y preference, requests an advert and initialises
 * FOG. Update turns Escape into "go back" across scenes and menus. OnApplicationQuit reverses the
 * font scaling, and the static scaledSkin flag pairs the scale and the unscale. Pause and quit
 * events are reported to analytics.
 */
using UnityEngine;

public class Global : MonoBehaviour 
{
	//	Variables
	//
	public const int baseWidth = 640;
	public const int baseHeight = 400;
	public static bool scaledSkin = false;
	/// <summary>
	/// Takes the larger of the width and height ratios against the 640x400 base, so fonts grow with
	/// the dominant axis. For example, 1280x720 gives max(2.0, 1.8) = 2.0. As a static initializer
	/// it is computed once, from the screen size at type initialisation.
	/// </summary>
	public static float aspect = Mathf.Max(Screen.width / (float)baseWidth, Screen.height / (float)baseHeight);
	public bool invertAxis = false;
	public GUISkin skin;
	public static GameObject myInstance;
	public Texture2D myAd;	// For in-house adverts
	public static Texture2D InHouseAd;	
	public static string InHouseLink;	
	
	public Texture2D loading;
	public static Texture2D loadingScreen;
	
	public FOG fog;
	
	/// <summary>
	/// Describes a band 60% wide, centred horizontally, in the bottom 15% of the screen. For
	/// example, 1280x720 gives x 256, y 612, w 768, h 108. It is fixed at type initialisation.
	/// </summary>
	public static Rect InHouseRect = new Rect (Screen.width * 0.2f, Screen.height * 0.85f, Screen.width * 0.6f, Screen.height * 0.15f);
	
	public static Rect InHouseBigRectMain;
	public static Rect InHouseBigRect;
	public static Rect InHouseBigRectFail;
	
	public static IAS myIAS = null;
	public static int InHouseSlot = 0;
	
	public static int level;
	public static bool isLoading = false;
	public static bool isChanging = false;
	
	public GameObject Interstitial;
	public static GameObject myInterstitial;
	public static bool interstitial = false;
	
	public static GameLogic game = null;
	public static bool isMobile = false;
	
	public static FOG myFOG = null;
	public string FOGGameID = string.Empty;
	
	//	Constants
	//
	public const string LEVEL_TIME_PREF = "levelTime";
	public const string INVERT_Y_PREF = "invertY";
	public const string MAX_LEVEL_PREF = "maxLevel";
	
	public const string _PLAY_ = "_PLAY_";
	public const string _CONTINUE_ = "_CONTINUE_";
	public const string _INVERT_Y_ = "_INVERT_Y_";
	public const string _FLY_ =  "_FLY_";
	public const string _LIVES_ = "_LIVES_";
	public const string _CONGRATS_ = "_CONGRATS_";
	public const string _LEVEL_TIME_ = "_LEVEL_TIME_";
	public const string _FAILED_ = "_FAILED_";
	public const string _GAME_OVER_ = "_GAME_OVER_";
	public const string _ALL_COMPLETE_ = "_ALL_COMPLETE_";
	public const string _OVERALL_TIME_ = "_OVERALL_TIME_";
	public const string _AVG_TIME_ = "_AVG_TIME_";
	
	//* User Configuration *//
	
	//	Adverts
	//
	public const string AdmobAndroid = "YOUR_ADMOB_ANDROID_AD_UNIT_ID";
	public const string AdmobiOS = "YOUR_ADMOB_IOS_AD_UNIT_ID";
	public const string AdmobAmazon = "YOUR_ADMOB_AMAZON_AD_UNIT_ID";
	public const string AdmobWindowsPhone = "YOUR_ADMOB_WINDOWSPHONE_AD_UNIT_ID";
	
	//	Store Links
	//	
	public static string APPLEURL = "https://store.example/us/app/3d-jet-pilot-flight-simulator/id0000000000?ls=1&mt=8";
	public static string GOOGLEURL = "https://store.example/store/apps/details?id=com.example.JetPilot3DFlightSimulator";
	
	public const string GOOGLEPLAY = "https://store.example/store/apps/developer?id=Example+Studio";
	public const string ITUNES = "http://appstore.example/examplestudio";
	public const string AMAZON = "amzn://apps/android?s=Example%20Studio";
	
	//	Analytics
	//
	public const string AnalytixAndroid ="YOUR_ANALYTICS_ANDROID_ID";
	public const string AnalytixiOS ="YOUR_ANALYTICS_IOS_ID";
	public const string AnalytixAmazon ="";
	
	//	Internal Language
	//
	public string SystemLanguage = "EN";
	
	//	Common Utilities
	//
	public const string SEPARATOR = "##";
	
	//	Unity
	//
	private void Start () 
	{
		Language.SwitchLanguage (SystemLanguage);

		myIAS = FindObjectOfType<IAS>();
		InHouseAd = myAd;
		myInterstitial = Interstitial;
		isMobile = false;
		
		if (myIAS)
			StartCoroutine (myIAS.GetAdvert ("1",FOG2.Enums.AdSize.Square));
		
		// The GUISkin is a shared asset, so the static flag stops a second Global, created when
		// the scene is re-entered, from multiplying the font sizes again. The cast truncates each
		// product.
		if (!scaledSkin) 
		{
			skin.label.fontSize = (int)(skin.label.fontSize * aspect);
			
			skin.button.fontSize = (int)(skin.button.fontSize * aspect);
			
			skin.toggle.fontSize = (int)(skin.toggle.fontSize * aspect);
			
			for (int i = 0; i < skin.customStyles.Length; i++) 
			{
				skin.customStyles[i].fontSize = (int)(skin.customStyles[i].fontSize * aspect);
			}
		
			scaledSkin = true;
		}
		
		// Keeps this object across scene loads so the statics and the Escape handling in Update
		// stay live in every scene.
		DontDestroyOnLoad (gameObject);
		DontDestroyOnLoad (Interstitial);
		
		myInstance = gameObject;
		
		loadPrefs ();
		
		if (loading)
		{
			loadingScreen = loading;
		}
		
		interstitial = true;
		
		// The static check means only the first Global with a FOG assigned initialises it. Later
		// instances leave myFOG as it is.
		if (fog && !myFOG)
		{
			myFOG = fog;
			myFOG.Initialise ("0000001","YOUR_FOG_SECRET_KEY",FOGGameID,null);
		}
	}
	
	void Update()
	{
		// Back button?
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			// Clears the loading flag before navigating, so a pending load state does not survive
			// a back press.
			isLoading = false;
			
			// From any scene other than index 0, Escape returns to scene 0. In scene 0, the menu
			// steps back unless it is already on Main, where the app quits.
			if (Application.loadedLevel != 0)
			{
				Application.LoadLevel (0);
			}
			else
			{
				if (MainMenuScript.menuState != MainMenuScript.enumMenuState.Main)
				{
					MainMenuScript.menuState = MainMenuScript.enumMenuState.GoBack;
				}
				else
				{
					Application.Quit();
				}
			}
		}
	}
	
	void OnLevelWasLoaded (int level)
	{		
		// The parameter hides the static field level, so that field is not updated here; only the
		// return to scene 0 resets isLoading.
		if (level == 0)
		{
			isLoading = false;
		}
	}
	
	void OnApplicationQuit()
	{
		// Divides by the same factor to undo the scaling from Start; rounding absorbs the
		// truncation, e.g. 13 * 1.5 = 19, 19 / 1.5 = 12.67, stored as 13. The static flag keeps
		// every other Global from dividing the shared skin again.
		if (scaledSkin) 
		{
			skin.label.fontSize = (int)Mathf.Round(skin.label.fontSize / aspect);
			
			skin.button.fontSize = (int)Mathf.Round(skin.button.fontSize / aspect);
			
			skin.toggle.fontSize = (int)Mathf.Round(skin.toggle.fontSize / aspect);
				
			for (int i = 0; i < skin.customStyles.Length; i++) 
			{
				skin.customStyles[i].fontSize = (int)Mathf.Round(skin.customStyles[i].fontSize / aspect);
			}
			
			scaledSkin = false;
		}
		
		// Reports the scene the player was in when quitting, passing -1 as the event value.
		Analytics.gua.sendEventHit ("Player","QuitsApp",Application.loadedLevelName,-1);
	}
	
	void OnApplicationPause (bool paused)
	{
		// Only the transition into pause is reported; resuming sends nothing.
		if (paused)
			Analytics.gua.sendEventHit ("Player","PausesApp",Application.loadedLevelName,-1);
	}
	
	//	Custom
	//
	private void loadPrefs()
	{
		// A missing key yields false, and any stored value above zero means the axis is inverted.
		invertAxis = PlayerPrefs.HasKey (INVERT_Y_PREF) ? PlayerPrefs.GetInt (INVERT_Y_PREF) > 0 : false;
	}
	
	/// <summary>
	/// Returns an empty string; the per-platform AdMob constants above are not read here.
	/// </summary>
	public static string AdmobId()
	{	
		return string.Empty;
	}
	
	public static string AnalytixId()
	{
		return string.Empty;
	}
	
	public static string AppStoreLink()
	{
		return string.Empty;
	}
}
