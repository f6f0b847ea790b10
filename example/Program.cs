// The start: does the engine's part for the game's scripts. It builds in code the objects that the
// scenes would hold, sets their inspector fields, runs frames through SendMessage, answers as the
// browser page would, presses Escape, quits and prints what happened.
using System;
using System.Collections.Generic;
using System.Reflection;
using GameAdTrading;
using GameAdTrading.Utils;
using UnityEngine;
using Object = UnityEngine.Object;

static class Program
{
	/// <summary>
	/// Objects already sent Awake and Start, so each object gets them once, in the first frame it
	/// exists.
	/// </summary>
	static readonly HashSet<GameObject> started = new HashSet<GameObject>();

	/// <summary>
	/// One engine frame: Awake then Start for objects new this frame, then Update and OnGUI for all
	/// of them, then time moves on and the key press ends.
	/// </summary>
	static void Frame()
	{
		// Snapshot taken at frame start, so objects made during this frame's messages wait until
		// the next frame.
		GameObject[] objects = Object.FindObjectsOfType<GameObject>();
		List<GameObject> fresh = new List<GameObject>();
		foreach (GameObject gameObject in objects)
		{
			if (started.Add(gameObject))
			{
				fresh.Add(gameObject);
				gameObject.SendMessage("Awake");
			}
		}
		// Start goes out only after every new object has had Awake, so a Start may rely on other
		// objects' Awake.
		foreach (GameObject gameObject in fresh)
		{
			gameObject.SendMessage("Start");
		}
		// Holds only this frame's draws, which the coin menu prints read.
		GUI.drawn.Clear();
		foreach (string message in new[] { "Update", "OnGUI" })
		{
			foreach (GameObject gameObject in objects)
			{
				// Objects destroyed earlier in this frame, by a level load or by the query object
				// ending, compare false and are skipped.
				if (gameObject)
				{
					gameObject.SendMessage(message);
				}
			}
		}
		Time.time += Time.deltaTime;
		// A key press lasts one frame only.
		Input.keyDownThisFrame = KeyCode.None;
	}

	static void Main()
	{
		Screen.width = 1280;
		Screen.height = 720;
		// At 720 degrees a second the propeller turns 720 × 0.05 = 36 degrees a frame, so 180
		// degrees over the first five frames.
		Time.deltaTime = 0.05f;
		// Goes to the page as the loader's third argument.
		Application.srcValue = "game.unity3d";
		// Set before Global's Start reads it, so invert Y comes out on.
		PlayerPrefs.SetInt(Global.INVERT_Y_PREF, 1);

		// The flight scene: the arrow's owner, a ring with its sign, and a propeller.
		GameObject arrow = new GameObject("RingArrow");
		new GameObject("GameControl", typeof(GameLogic)).GetComponent<GameLogic>().ringArrow = arrow;
		GameObject ring = new GameObject("Ring", typeof(Renderer), typeof(RingSign));
		ring.transform.position = new Vector3(10, 0, 10);
		GameObject indicator = new GameObject("Indicator", typeof(Renderer));
		// Its own material, so the alpha pulse can be read back.
		indicator.renderer.material = new Material("Indicator");
		RingSign sign = ring.GetComponent<RingSign>();
		sign.indicator = indicator;
		sign.ring = ring;
		GameObject propeller = new GameObject("Propeller", typeof(Propeller));
		propeller.GetComponent<Propeller>().speed = 720;

		// Global, with the portal's objects beside it.
		GameObject portal = new GameObject("Portal", typeof(FOG), typeof(IAS));
		GUISkin skin = new GUISkin();
		skin.label.fontSize = 12;
		skin.button.fontSize = 14;
		skin.toggle.fontSize = 10;
		skin.customStyles = new[] { new GUIStyle { fontSize = 16 } };
		Global global = new GameObject("Global", typeof(Global)).GetComponent<Global>();
		global.skin = skin;
		global.fog = portal.GetComponent<FOG>();
		global.FOGGameID = "42";
		global.Interstitial = new GameObject("Interstitial");
		global.myAd = new Texture2D { name = "myAd" };
		global.loading = new Texture2D { name = "loading" };

		// A billboard mesh with an advert space, its camera set in the inspector.
		GameObject billboard = new GameObject("Billboard", typeof(MeshFilter), typeof(Renderer), typeof(AdSpaceGameComponent));
		billboard.GetComponent<MeshFilter>().mesh = new Mesh();
		// The renderer's material must carry the advertising material's name plus " (Instance)"
		// and have the texture property, or Awake logs an error and builds no space.
		billboard.renderer.material = new Material("Billboard (Instance)", "_MainTex");
		AdSpaceGameComponent adComponent = billboard.GetComponent<AdSpaceGameComponent>();
		adComponent.advertisingMaterial = new Material("Billboard", "_MainTex");
		// Set before the first frame, so Awake builds the space with this camera.
		adComponent.AdCamera = new GameObject("AdCamera", typeof(Camera)).GetComponent<Camera>();

		// The coin bar and its convert menu.
		GameObject coinBar = new GameObject("CoinBar", typeof(GradientBar), typeof(convertCoinMenu));
		GradientBar bar = coinBar.GetComponent<GradientBar>();
		bar.convertMenu = coinBar.GetComponent<convertCoinMenu>();

		WebHelper webHelper = new WebHelper(1234, "demo-key");
		// The loader is the first script sent to the page.
		Console.WriteLine("WebHelper: loader sent to the page, " + (Application.evaluatedScripts[0].Contains("new GAT_WebHelper(1234, 'demo-key', 'game.unity3d')") ? "with" : "without") + " the id, key and source");

		Frame();
		Console.WriteLine("Global: language " + Language.CurrentLanguage + ", IAS asked for slot " + portal.GetComponent<IAS>().requestedSlot + " " + portal.GetComponent<IAS>().requestedSize + ", FOG game id " + global.fog.gameID + ", invert Y " + global.invertAxis);
		Console.WriteLine("Global: aspect " + Global.aspect + ", fonts " + skin.label.fontSize + "/" + skin.button.fontSize + "/" + skin.toggle.fontSize + "/" + skin.customStyles[0].fontSize + ", in-house ad " + Global.InHouseAd.name + ", loading screen " + Global.loadingScreen.name);

		// adSpace is private to AdSpaceComponent, so it is read by reflection.
		AdSpaceGame adSpace = (AdSpaceGame)typeof(AdSpaceComponent).GetField("adSpace", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(adComponent);
		// Awake would reject a property the material lacks, but set after the build the value only
		// passes through to the space.
		adComponent.ShaderPropertyTextureName = "_AdTex";
		Console.WriteLine("Advert space: built on " + billboard.name + " for camera " + adSpace.AdCamera.name + ", texture property now " + adSpace.ShaderPropertyTextureName + ", errors " + Debug.errors.Count);

		// Turned on after the first frame, in which Start hid the indicator.
		sign.signing = true;
		for (int i = 0; i < 4; i++)
		{
			Frame();
		}
		Console.WriteLine("Propeller: turned " + propeller.transform.eulerAngles.z + " degrees about Z in 5 frames");
		Console.WriteLine("Ring sign: indicator alpha " + indicator.renderer.material.color.a + ", arrow shown " + arrow.activeSelf + " facing " + arrow.transform.eulerAngles.y + " degrees");
		ring.renderer.isVisible = true;
		Frame();
		Console.WriteLine("Ring sign: ring on screen, arrow shown " + arrow.activeSelf);
		sign.signing = false;
		Frame();
		Console.WriteLine("Ring sign: signing off, indicator alpha " + indicator.renderer.material.color.a);

		Console.WriteLine("WebHelper: page address '" + webHelper.GetPageAddress() + "' at first, query object " + (GameObject.Find("GameAdTrading.Utils.WebHelperBrowserQuery") ? "started" : "missing"));
		Frame();
		GameObject query = GameObject.Find("GameAdTrading.Utils.WebHelperBrowserQuery");
		// The page's answers arrive here, and once both are in, the query's next Update ends it
		// and destroys its object.
		query.SendMessage("SetPageAddress", "http://localhost:8080/game.html");
		query.SendMessage("SetUserAgent", "ExampleBrowser/1.0");
		Frame();
		Console.WriteLine("WebHelper: page " + webHelper.GetPageAddress() + ", agent " + webHelper.GetUserAgent() + ", query object " + (query ? "still there" : "gone") + ", download clients " + webHelper.GetDownloadClient(true).GetType().Name + "/" + webHelper.GetDownloadClient(false).GetType().Name);

		bar.OpenConvertMenu();
		for (int i = 0; i < 18; i++)
		{
			Frame();
		}
		Console.WriteLine("Coin menu: open, panel at " + bar.convertMenu._coinMenu.x + "," + bar.convertMenu._coinMenu.y + ", drawn " + GUI.drawn.Count + " texture(s), background " + GUI.drawn[0].Value.name);
		bar.convertMenu.closeMenu();
		int frames = 0;
		// Counts the frames the panel needs to slide off screen.
		while (GradientBar.menuState != CoinMenuState.None)
		{
			Frame();
			frames++;
		}
		Frame();
		Console.WriteLine("Coin menu: closed after " + frames + " frames, panel at y " + bar.convertMenu._coinMenu.y + ", drawn " + GUI.drawn.Count);

		// On level 0 with a submenu showing, Escape neither quits nor changes the state.
		MainMenuScript.menuState = MainMenuScript.enumMenuState.GoBack;
		Input.keyDownThisFrame = KeyCode.Escape;
		Frame();
		Console.WriteLine("Back button on a submenu: menu state " + MainMenuScript.menuState + ", quit asked " + Application.quitRequested);
		Application.LoadLevel(1);
		// Set so the print shows the level 0 load clearing it.
		Global.isLoading = true;
		Input.keyDownThisFrame = KeyCode.Escape;
		Frame();
		Console.WriteLine("Back button in level 1: level now " + Application.loadedLevel + ", loading " + Global.isLoading + ", Global kept " + (bool)GameObject.Find("Global") + ", interstitial kept " + (bool)GameObject.Find("Interstitial") + ", ring dropped " + !GameObject.Find("Ring"));
		MainMenuScript.menuState = MainMenuScript.enumMenuState.Main;
		Input.keyDownThisFrame = KeyCode.Escape;
		// Escape on the main menu of level 0 asks to quit.
		Frame();
		Console.WriteLine("Back button on the main menu: quit asked " + Application.quitRequested);

		GameObject.Find("Global").SendMessage("OnApplicationPause", true);
		// Halves the doubled fonts back and reports the quit.
		GameObject.Find("Global").SendMessage("OnApplicationQuit");
		Console.WriteLine("Quit: fonts back to " + skin.label.fontSize + "/" + skin.button.fontSize + "/" + skin.toggle.fontSize + "/" + skin.customStyles[0].fontSize + ", analytics hits " + string.Join(" | ", Analytics.gua.hits));
	}
}
