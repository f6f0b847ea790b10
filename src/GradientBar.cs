using UnityEngine;

/// <summary>
/// Which coin menu is open; None (0) means that none is.
/// </summary>
public enum CoinMenuState
{
	None,
	Convert
}

public class GradientBar : MonoBehaviour
{
	public static CoinMenuState menuState = CoinMenuState.None;
	
	public convertCoinMenu convertMenu;
	
	public void OpenConvertMenu()
	{
		menuState = CoinMenuState.Convert;
		convertMenu.enter(this);
	}
	
	void Update()
	{
		// The menu's lower-case update is not called by Unity, so the bar drives its slide.
		if (menuState != CoinMenuState.None)
		{
			convertMenu.update();
		}
	}
	
	void OnGUI()
	{
		if (menuState != CoinMenuState.None)
		{
			convertMenu.DrawGUI();
		}
	}
}
