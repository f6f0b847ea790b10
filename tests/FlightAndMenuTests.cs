using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class FlightAndMenuTests : SceneTest
{
	[Fact]
	public void PropellerTurnsAboutZBySpeedTimesFrameTime()
	{
		GameObject propeller = new GameObject("Propeller", typeof(Propeller));
		propeller.GetComponent<Propeller>().speed = 90;
		// 90 × 0.5 = 45 degrees per Update, so two Updates make 90 about Z.
		Time.deltaTime = 0.5f;

		propeller.SendMessage("Update");
		propeller.SendMessage("Update");

		Assert.Equal(new Vector3(0, 0, 90), propeller.transform.eulerAngles);
	}

	[Fact]
	public void RingSignPulsesAndPointsTheArrowWhileTheRingIsOffScreen()
	{
		GameObject arrow = new GameObject("Arrow");
		new GameObject("GameControl", typeof(GameLogic)).GetComponent<GameLogic>().ringArrow = arrow;
		GameObject ring = new GameObject("Ring", typeof(Renderer), typeof(RingSign));
		ring.transform.position = new Vector3(10, 0, 0);
		GameObject indicator = new GameObject("Indicator", typeof(Renderer));
		indicator.renderer.material = new Material("Indicator");
		// Set to 1 so the test shows Start zeroing it.
		indicator.renderer.material.color.a = 1;
		RingSign sign = ring.GetComponent<RingSign>();
		sign.indicator = indicator;
		sign.ring = ring;

		ring.SendMessage("Start");
		Assert.Equal(0, indicator.renderer.material.color.a);

		sign.signing = true;
		ring.SendMessage("Update");
		Time.time = 0.3f;
		ring.SendMessage("Update");
		// With signing on, alpha follows Time.time: 0.6 at 0.3.
		Assert.Equal(0.6f, indicator.renderer.material.color.a, 5);
		Assert.True(arrow.activeSelf);
		// A ring on +X from the origin gives the arrow a yaw of 90.
		Assert.Equal(90, arrow.transform.eulerAngles.y, 3);

		// Once the ring is on screen the arrow hides.
		ring.renderer.isVisible = true;
		ring.SendMessage("Update");
		Assert.False(arrow.activeSelf);

		sign.signing = false;
		ring.SendMessage("Update");
		Assert.Equal(0, indicator.renderer.material.color.a);
	}

	[Fact]
	public void CoinMenuSlidesUpToItsLineWithoutPassingItAndAwayWhenClosed()
	{
		GameObject coinBar = new GameObject("CoinBar", typeof(GradientBar), typeof(convertCoinMenu));
		GradientBar bar = coinBar.GetComponent<GradientBar>();
		convertCoinMenu menu = coinBar.GetComponent<convertCoinMenu>();
		bar.convertMenu = menu;

		bar.OpenConvertMenu();
		Assert.Equal("menuBackground", menu._menuBackground.name);
		Assert.Equal("game2fog_text", menu.cashBackground.name);
		// Starts just below the 720-high screen at x = 1280 - 180 = 1100.
		Assert.Equal(new Vector2 { x = 1280 - 180, y = 720 }, menu._coinMenu);
		for (int frame = 0; frame < 30; frame++)
		{
			coinBar.SendMessage("Update");
			// The slide stops at 720 - 262 = 458 and must never overshoot it on any frame.
			Assert.True(menu._coinMenu.y >= 720 - 262, "passed its line at frame " + frame);
		}
		Assert.Equal(720 - 262, menu._coinMenu.y);
		coinBar.SendMessage("OnGUI");
		var drawn = Assert.Single(GUI.drawn);
		Assert.Equal(new Rect(1100, 458, 180, 210), drawn.Key);
		Assert.Same(menu._menuBackground, drawn.Value);

		// After closing, the panel slides below the screen, the state returns to None and OnGUI
		// draws nothing.
		menu.closeMenu();
		for (int frame = 0; frame < 30; frame++)
		{
			coinBar.SendMessage("Update");
		}
		Assert.Equal(CoinMenuState.None, GradientBar.menuState);
		Assert.True(menu._coinMenu.y > 720);
		GUI.drawn.Clear();
		coinBar.SendMessage("OnGUI");
		Assert.Empty(GUI.drawn);
	}
}
