/*
 * Drives the Global component through Unity messages sent by name (Start, Update,
 * OnLevelWasLoaded, OnApplicationPause, OnApplicationQuit) and checks the static state it leaves
 * behind. The helpers build a skin with four known font sizes and a Global wired to that skin, a
 * FOG and an Interstitial object. They also compare all four sizes at once. Because this state is
 * static, every test relies on SceneTest resetting it afterwards.
 */
using UnityEngine;
using Xunit;

public class GlobalTests : SceneTest
{
	/// <summary>
	/// Gives label, button, toggle and the first custom style distinct sizes, so scaling can be
	/// checked for each style separately.
	/// </summary>
	static GUISkin Skin(int label, int button, int toggle, int custom)
	{
		GUISkin skin = new GUISkin();
		skin.label.fontSize = label;
		skin.button.fontSize = button;
		skin.toggle.fontSize = toggle;
		skin.customStyles = new[] { new GUIStyle { fontSize = custom } };
		return skin;
	}

	static Global NewGlobal(GUISkin skin, FOG fog)
	{
		Global global = new GameObject("Global", typeof(Global)).GetComponent<Global>();
		global.skin = skin;
		global.fog = fog;
		global.Interstitial = new GameObject("Interstitial");
		return global;
	}

	static void AssertFonts(GUISkin skin, int label, int button, int toggle, int custom)
	{
		// One array comparison, so a failure shows all four sizes together.
		Assert.Equal(new[] { label, button, toggle, custom }, new[] { skin.label.fontSize, skin.button.fontSize, skin.toggle.fontSize, skin.customStyles[0].fontSize });
	}

	[Fact]
	public void StartSetsUpLanguageAdvertsFontsPreferencesAndPortal()
	{
		GameObject portal = new GameObject("Portal", typeof(FOG), typeof(IAS));
		GUISkin skin = Skin(12, 14, 10, 16);
		Global global = NewGlobal(skin, portal.GetComponent<FOG>());
		global.SystemLanguage = "FR";
		global.FOGGameID = "42";
		global.myAd = new Texture2D();
		global.loading = new Texture2D();
		PlayerPrefs.SetInt(Global.INVERT_Y_PREF, 1);

		global.gameObject.SendMessage("Start");

		Assert.Equal("FR", Language.CurrentLanguage);
		// Start asks the portal's IAS for slot "1" at square size.
		Assert.Equal("1", portal.GetComponent<IAS>().requestedSlot);
		Assert.Equal(FOG2.Enums.AdSize.Square, portal.GetComponent<IAS>().requestedSize);
		Assert.Same(global.myAd, Global.InHouseAd);
		Assert.Equal(2f, Global.aspect);
		// Each size doubles: 12→24, 14→28, 10→20, 16→32.
		AssertFonts(skin, 24, 28, 20, 32);
		Assert.True(global.invertAxis);
		Assert.Same(global.loading, Global.loadingScreen);
		Assert.Equal("42", portal.GetComponent<FOG>().gameID);

		// After loading level 1, Global and Interstitial are expected to remain, but Portal is
		// not.
		Application.LoadLevel(1);
		Assert.True(GameObject.Find("Global"));
		Assert.True(GameObject.Find("Interstitial"));
		Assert.Null(GameObject.Find("Portal"));
	}

	[Fact]
	public void ASecondGlobalLeavesFontsAndPortalAloneAndReadsAMissingPreferenceAsOff()
	{
		GUISkin skin = Skin(12, 14, 10, 16);
		FOG first = new GameObject("First", typeof(FOG)).GetComponent<FOG>();
		Global firstGlobal = NewGlobal(skin, first);
		firstGlobal.gameObject.SendMessage("Start");
		FOG second = new GameObject("Second", typeof(FOG)).GetComponent<FOG>();
		Global global = NewGlobal(skin, second);
		// Set to true so the assertion below shows that Start reads the missing preference as off.
		global.invertAxis = true;

		global.gameObject.SendMessage("Start");

		AssertFonts(skin, 24, 28, 20, 32);
		// The FOG of the Global started first stays in place, and the second FOG never gets a game
		// ID.
		Assert.Same(first, Global.myFOG);
		Assert.Null(second.gameID);
		Assert.False(global.invertAxis);

		// At quit both Globals get the message, and the shared skin is divided back only once.
		firstGlobal.gameObject.SendMessage("OnApplicationQuit");
		global.gameObject.SendMessage("OnApplicationQuit");
		AssertFonts(skin, 12, 14, 10, 16);
	}

	/// <summary>
	/// Escape on level 1 loads level 0. On level 0 in GoBack, nothing quits. On level 0 in Main,
	/// the app quits.
	/// </summary>
	[Theory]
	[InlineData(1, MainMenuScript.enumMenuState.Main, MainMenuScript.enumMenuState.Main, false)]
	[InlineData(0, MainMenuScript.enumMenuState.GoBack, MainMenuScript.enumMenuState.GoBack, false)]
	[InlineData(0, MainMenuScript.enumMenuState.Main, MainMenuScript.enumMenuState.Main, true)]
	public void BackButtonReturnsToLevelZeroStepsBackOrQuits(int level, MainMenuScript.enumMenuState state, MainMenuScript.enumMenuState stateAfter, bool quits)
	{
		GameObject global = new GameObject("Global", typeof(Global));
		Application.loadedLevel = level;
		MainMenuScript.menuState = state;
		Input.keyDownThisFrame = KeyCode.Escape;

		global.SendMessage("Update");

		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(stateAfter, MainMenuScript.menuState);
		Assert.Equal(quits, Application.quitRequested);
		// Only a level load drops this Global, which Start never kept.
		Assert.Equal(level == 0, (bool)global);
	}

	[Fact]
	public void LoadingLevelZeroClearsTheLoadingFlag()
	{
		GameObject global = new GameObject("Global", typeof(Global));
		Global.isLoading = true;
		// Level 1 leaves the flag set; only level 0 clears it.
		global.SendMessage("OnLevelWasLoaded", 1);
		Assert.True(Global.isLoading);
		global.SendMessage("OnLevelWasLoaded", 0);
		Assert.False(Global.isLoading);
	}

	[Fact]
	public void QuitRestoresRoundedFontsAndQuitAndPauseAreReported()
	{
		GUISkin skin = Skin(27, 20, 22, 31);
		GameObject global = NewGlobal(skin, null).gameObject;
		// Marks the skin as already scaled, so quitting divides it back.
		Global.scaledSkin = true;

		// Resuming (false) reports nothing; only a pause with true adds a hit.
		global.SendMessage("OnApplicationPause", false);
		Assert.Empty(Analytics.gua.hits);
		global.SendMessage("OnApplicationPause", true);
		global.SendMessage("OnApplicationQuit");

		// Halving rounds halves up: 27→14, 31→16, while 20→10 and 22→11.
		AssertFonts(skin, 14, 10, 11, 16);
		Assert.Equal(new[] { "Player,PausesApp,Level0,-1", "Player,QuitsApp,Level0,-1" }, Analytics.gua.hits);
	}
}
