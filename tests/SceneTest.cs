using System;
using System.Runtime.CompilerServices;
using GameAdTrading.Utils;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game's state is static: after each test the scene is emptied and what the tests change is
/// set back.
/// </summary>
public abstract class SceneTest : IDisposable
{
	// Global's statics read the screen once, at first use, so it is set before any test runs.
	[ModuleInitializer]
	internal static void SetScreen()
	{
		Screen.width = 1280;
		Screen.height = 720;
	}

	public void Dispose()
	{
		foreach (GameObject gameObject in Object.FindObjectsOfType<GameObject>())
		{
			Object.Destroy(gameObject);
		}
		Debug.errors.Clear();
		GUI.drawn.Clear();
		Application.evaluatedScripts.Clear();
		Application.loadedLevel = 0;
		Application.quitRequested = false;
		Input.keyDownThisFrame = KeyCode.None;
		Time.time = Time.deltaTime = 0;
		Analytics.gua.hits.Clear();
		PlayerPrefs.DeleteKey(Global.INVERT_Y_PREF);
		Global.scaledSkin = false;
		Global.myFOG = null;
		Global.isLoading = false;
		MainMenuScript.menuState = MainMenuScript.enumMenuState.Main;
		GradientBar.menuState = CoinMenuState.None;
		WebHelper.BrowserQueryDone = WebHelper.BrowserQueryStarted = false;
		WebHelper helper = PlatformHelper.GetPlatformHelper() as WebHelper;
		if (helper != null)
		{
			helper.SetUserAgent(null);
			helper.SetPageAddress(null);
		}
	}
}
