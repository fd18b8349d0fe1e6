/*
 * Exercises the shop, its buy buttons and the tutorial in the scene World builds, through the HUD
 * script and direct calls. A button is pressed by placing a collider named after it in front of
 * the UI camera and clicking the middle of the screen, so the button's name is what the scripts
 * react to. Purchases appear only as requests recorded by Unibiller. PlayerPrefs values stored
 * before the first frame are what the shop shows.
 */
using UnityEngine;
using Xunit;

public class UiTests
{
	readonly World world = new World();

	HUD_CameraScript Hud { get { return GameObject.Find("UI Root").GetComponent<HUD_CameraScript>(); } }

	// A button under the middle of the UI camera's view, clicked once, then taken away.
	void Click(string button)
	{
		GameObject go = new GameObject(button, typeof(BoxCollider));
		// 10 units along z from the UI camera at (0, 500, 0), where a click at (640, 360) is
		// expected to hit it.
		go.transform.position = world.UICamera.transform.position + new Vector3(0f, 0f, 10f);
		Input.Click(new Vector3(640f, 360f, 0f));
		World.Frames(1);
		// Removed so that a later click, such as the deliberate miss, finds no button.
		Object.Destroy(go);
	}

	string[] ItemTexts()
	{
		return System.Array.ConvertAll(world.Items, label => label.text);
	}

	[Fact]
	public void ShopOpensWithItsLabelsAndClosesWithTheCarsVelocity()
	{
		// Stored before the first frame so the scene starts with them.
		PlayerPrefs.SetInt("IAP_LoseCops", 1);
		PlayerPrefs.SetInt("CasinoSpin", 2);
		PlayerPrefs.SetInt("IAP_InstantCarUnlock", 3);
		PlayerPrefs.SetInt("Money", 12500);
		World.Frames(1);
		Assert.False(world.ShopPanel.activeSelf);
		world.Car.TempCar.rigidbody.velocity = new Vector3(0f, 0f, 15f);

		Hud.OpenShop();
		Assert.True(world.ShopPanel.activeSelf);
		Assert.True(world.Saves.Pause);
		Assert.Equal(1, PlayerPrefs.GetInt("PopOpen"));
		// Opening the shop stops the car; closing it later restores the 15 along z it had.
		Assert.Equal(Vector3.zero, world.Car.TempCar.rigidbody.velocity);
		// The first three labels show the stored counts, the fourth the ads state, and the last
		// four the balance of 12,500 with a dot.
		Assert.Equal(new[] { "1", "2", "3", "Ads Enabled", "12.500", "12.500", "12.500", "12.500" }, ItemTexts());

		// Escape alone closes the shop, unpauses, clears PopOpen and disables the ShopScript.
		Input.PressKey(KeyCode.Escape);
		World.Frames(1);
		Assert.False(world.ShopPanel.activeSelf);
		Assert.False(world.Shop.enabled);
		Assert.False(world.Saves.Pause);
		Assert.Equal(0, PlayerPrefs.GetInt("PopOpen"));
		Assert.Equal("12.500", world.Money.text);
		Assert.Equal(new Vector3(0f, 0f, 15f), world.Car.TempCar.rigidbody.velocity);
	}

	[Fact]
	public void EachBuyButtonStartsItsPurchaseAndNothingIsCredited()
	{
		World.Frames(1);
		Hud.OpenShop();
		string[] buttons = { "Shop_BuyMoneyPack_1", "Shop_BuyMoneyPack_2", "Shop_BuyMoneyPack_3", "Shop_BuyMoneyPack_4",
			"Shop_BuySpins", "Shop_BuyInstantUnlock", "Shop_BuyLoseCops", "Shop_BuyNoAds" };
		int[] coins = { 100000, 500000, 2000000, 5000000 };
		for (int i = 0; i < buttons.Length; i++)
		{
			// Cleared before each click so that exactly one request must follow, pack_1 to pack_8
			// in button order.
			Unibiller.requests.Clear();
			Click(buttons[i]);
			Assert.Equal(new[] { "pack_" + (i + 1) }, Unibiller.requests);
			if (i < 4)
				Assert.Equal(coins[i], PlayerPrefs.GetInt("salecoins"));
		}
		// Starting a purchase credits nothing, and with nothing stored every count and the balance
		// read 0.
		Assert.Equal(0, world.Saves.Money);
		Assert.Equal(new[] { "0", "0", "0", "Ads Enabled", "0", "0", "0", "0" }, ItemTexts());
		Assert.True(world.Shop.enabled);
	}

	[Fact]
	public void ResumeAndBackCloseTheShopMoreGamesOpensItsPageAndAMissDoesNothing()
	{
		PlayerPrefs.SetInt("DisableAds", 1);
		World.Frames(1);
		// The player is on foot, yet closing the shop still puts back the car's velocity.
		world.Car.OnFoot = true;
		world.Car.TempCar.rigidbody.velocity = new Vector3(0f, 0f, 15f);
		Hud.OpenShop();
		Assert.Equal("Ads Disabled", world.Items[3].text);
		// A click with no button under it leaves the shop open.
		Input.Click(new Vector3(640f, 360f, 0f));
		World.Frames(1);
		Assert.True(world.Shop.enabled);
		Click("more_btn");
		// The page opened is Saves.MoreGamesURL, which World sets.
		Assert.Equal("http://localhost/more-games", Application.openedURL);
		Assert.True(world.Shop.enabled);
		Click("Resume_btn");
		Assert.False(world.Shop.enabled);
		Assert.False(world.ShopPanel.activeSelf);
		Assert.Equal(new Vector3(0f, 0f, 15f), world.Car.TempCar.rigidbody.velocity);
		Hud.OpenShop();
		Click("BackButton");
		Assert.False(world.Shop.enabled);
	}

	[Fact]
	public void TutorialShowsItsScreensInTurnAndClosesPastTheFifth()
	{
		World.Frames(1);
		Camera main = GameObject.Find("Main Camera").GetComponent<Camera>();
		world.Tutorial.StartTutorial();
		// StartTutorial makes a new camera object, found here by the engine's default name.
		GameObject tutorialCamera = GameObject.Find("New Game Object");
		Assert.False(main.enabled);
		Assert.False(GameObject.Find("EEbg").GetComponent<UISprite>().enabled);
		// The tutorial camera sees 80 units and stands at Screen_1_Pos.
		Assert.Equal(80f, tutorialCamera.camera.farClipPlane);
		Assert.Equal(new Vector3(1f, 2f, 3f), tutorialCamera.transform.position);
		Assert.True(world.Tutorial.Screen_1.activeSelf);

		world.Tutorial.NextTutorial();
		Assert.False(world.Tutorial.Screen_1.activeSelf);
		Assert.True(world.Tutorial.Screen_2.activeSelf);
		Assert.Equal(new Vector3(4f, 5f, 6f), tutorialCamera.transform.position);
		Assert.Equal(new Vector3(30f, 45f, 0f), tutorialCamera.transform.eulerAngles);

		// 65 frames are 6.5 s; by then the tutorial has moved on to the third screen by itself.
		World.Frames(65);
		Assert.True(world.Tutorial.Screen_3.activeSelf);
		world.Tutorial.NextTutorial();
		world.Tutorial.NextTutorial();
		Assert.True(world.Tutorial.Screen_5.activeSelf);
		// Pause is set so the test can see that finishing clears it.
		world.Saves.Pause = true;
		world.Tutorial.NextTutorial();
		Assert.Equal(1, PlayerPrefs.GetInt("TutorialFinished"));
		Assert.False(world.Saves.Pause);
		Assert.True(main.enabled);
		Assert.True(GameObject.Find("EEbg").GetComponent<UISprite>().enabled);
		// The tutorial camera has been destroyed, so it compares false.
		Assert.False(tutorialCamera);
		Assert.False(world.Tutorial.Screen_5.activeSelf);
		Assert.False(world.Tutorial.Tutorial.activeSelf);
	}

	[Fact]
	public void SkipClosesTheTutorialAtAnyScreen()
	{
		World.Frames(1);
		world.Tutorial.StartTutorial();
		// Skipping straight from the first screen ends the tutorial the same way as passing the
		// fifth.
		world.Tutorial.SkipTutorial();
		Assert.Equal(1, PlayerPrefs.GetInt("TutorialFinished"));
		Assert.False(world.Tutorial.Screen_1.activeSelf);
		Assert.False(world.Tutorial.TutorialIsActive);
	}
}
