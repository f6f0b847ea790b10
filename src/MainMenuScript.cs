using UnityEngine;

public class MainMenuScript : MonoBehaviour
{
	public enum enumMenuState
	{
		Main,
		GoBack
	}
	
	/// <summary>
	/// Static, so Global reads and sets it with no menu object in the scene.
	/// </summary>
	public static enumMenuState menuState = enumMenuState.Main;
}
