/*
 * Drives four older menu scenes (the main menu, the parts shop, the two stage pickers and the
 * results screen) plus the truck picker and the level menu through the shared Host and Scene
 * helpers. Each constructor runs Host.Reset and registers the levels the class needs. A level's
 * build action stores the new script in a field, so after every Scene.Load that field points at
 * the freshly built instance. The tests then set PlayerPrefs, load a scene, tap GUI elements or
 * click IMGUI labels, and advance time with Host.Run to get past the short blink that comes before
 * most actions.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 16-22: the older GUIText/GUITexture screens, driven by touches and IMGUI clicks.
public class OlderMainMenuTests
{
    MainMenuScript menu;

    /// <summary>
    /// xUnit builds a new instance for each test, so this reset and level registration run before
    /// every test.
    /// </summary>
    public OlderMainMenuTests()
    {
        Host.Reset();
        Scene.Level("MainMenu", () =>
        {
            // The jukebox and loading overlay are built inside the MainMenu level, so Scene.Music
            // has a player to read.
            Scene.Persistent();
            menu = Scene.Script<MainMenuScript>("Menu");
            menu.gameObject.Add<AudioSource>();
        });
        Scene.Level("UpgradeParts");
    }

    [Fact]
    public void A_touch_on_Play_highlights_it_and_a_tenth_of_a_second_later_UpgradeParts_loads()
    {
        // The static flag is cleared before the load so the test starts from a state where no
        // interstitial has been requested.
        MainMenuScript.InterstitialRequested = false;
        // The banner is hidden first, so the BannerHidden check below can only pass if loading
        // MainMenu shows it again.
        AdMobAndroid.hideBanner(true);
        Scene.Load("MainMenu");
        Assert.Equal((AdMobAndroidAd.smartBanner, AdMobAdPlacement.BottomCenter), (AdMobAndroid.BannerType, AdMobAndroid.BannerPlacement));
        Assert.False(AdMobAndroid.BannerHidden);
        Assert.Equal(MainMenuScript.IdInterstitial, AdMobAndroid.InterstitialId);
        Assert.True(Scene.Music);

        // This finger stays in Host.Touches for the rest of the test, so it is held rather than
        // tapped.
        Host.Touches.Add(new Touch { position = Scene.Centre(menu.GUITextPlay) });
        Host.Frame();
        Assert.Equal((Color)new Color32(198, 183, 137, 255), menu.GUITextPlay.material.color);
        // At 0.05 s after the press the level has not changed yet; the second run brings the total
        // to 0.15 s, past the tenth of a second.
        Host.Run(0.05f);
        Assert.Equal("MainMenu", Scene.Loaded);
        Host.Run(0.1f);
        Assert.Equal("UpgradeParts", Scene.Loaded);
    }

    [Fact]
    public void A_finger_held_on_Credits_blinks_once_and_opens_the_window_that_a_tap_on_Close_closes()
    {
        Scene.Load("MainMenu");
        Host.Touches.Add(new Touch { position = Scene.Centre(menu.GUITextCredits) });
        // Holding for 0.3 s covers the whole blink, so the colour is back to MenuFontColor by the
        // time of the check.
        Host.Run(0.3f);
        Assert.Equal(menu.MenuFontColor, menu.GUITextCredits.material.color);
        Assert.Contains(Host.Drawn, d => d.Kind == "Window");
        Assert.Contains(Host.Drawn, d => d.Kind == "Label" && d.Content.StartsWith("Programming and design:"));

        // Middle returns GUI space, where y grows downward, while touches use screen space, where
        // y grows upward, so y is flipped against Screen.height.
        var close = Scene.Middle("Close");
        Scene.Touch(new Vector2(close.x, Screen.height - close.y));
        Assert.DoesNotContain(Host.Drawn, d => d.Kind == "Window");
    }

    [Fact]
    public void Quit_Sound_and_Rate_act_on_their_touches()
    {
        Scene.Load("MainMenu");
        Scene.Tap(menu.GUITextQuit);
        // Quit also waits for its blink, so the count is checked after 0.2 s.
        Host.Run(0.2f);
        Assert.Equal(1, Host.Quits);

        // The first tap turns sound off and stores 0 under SoundOn; the second tap turns it back
        // on.
        Scene.Tap(menu.GUITextureSoundButton);
        Assert.False(Scene.Music);
        Assert.Equal(0, PlayerPrefs.GetInt("SoundOn", 1));
        Assert.Same(menu.SoundOffTexture, menu.GUITextureSoundButton.texture);
        Scene.Tap(menu.GUITextureSoundButton);
        Assert.True(Scene.Music);

        Scene.Tap(menu.GUITextureRateButton);
        Assert.Equal(1, PlayerPrefs.GetInt("RateButtonPressed", 0));
        // Single also checks that exactly one URL was opened.
        Assert.StartsWith("market://details?id=", Host.OpenedUrls.Single());
    }

    [Fact]
    public void At_480x320_the_version_font_and_the_sound_and_rate_buttons_shrink_by_0_65()
    {
        Host.SetScreen(480, 320);
        Scene.Load("MainMenu");
        // Fill gives each GUIText a font size of 16, and 16 × 0.65 = 10.4, which is checked as 10.
        Assert.Equal(10, menu.GUITextVersionNumber.fontSize);
        // Fill gives each GUITexture a 30-pixel inset, and 30 × 0.65 = 19.5.
        Assert.Equal(19.5f, menu.GUITextureSoundButton.pixelInset.width, 3);
        Assert.Equal(19.5f, menu.GUITextureRateButton.pixelInset.height, 3);
        Assert.Equal(0.12f, menu.Transporter.transform.position.x, 3);
    }
}

public class OlderUpgradePartsTests
{
    UpgradePartsScript shop;

    public OlderUpgradePartsTests()
    {
        Host.Reset();
        // The field is reassigned on every load of UpgradeParts, which matters when a test loads
        // the shop twice.
        Scene.Level("UpgradeParts", () => shop = Scene.Script<UpgradePartsScript>("Shop"));
        Scene.Level("MenuMain");
        Scene.Level("SelectStage");
    }

    [Fact]
    public void With_6000_coins_engine_level_4_to_5_costs_5000_bought_after_the_blink()
    {
        PlayerPrefs.SetInt("PlayerCoins", 6000);
        PlayerPrefs.SetInt("PlayerEngineLevel", 4);
        Scene.Load("UpgradeParts");
        Assert.Equal("6000", shop.GUITextCoinsValue.text);
        // The label shows the next level and its price: level 4 moves to 5 for 5000.
        Assert.Equal("  - level 5, cost 5000", shop.GUITextEngineText.text);

        Scene.Tap(shop.GUITextureEngineBuyButton);
        Assert.Same(shop.BuyButtonPressed, shop.GUITextureEngineBuyButton.texture);
        // Right after the tap the button looks pressed but no coins have been spent; the purchase
        // happens only after the blink.
        Assert.Equal(6000, PlayerPrefs.GetInt("PlayerCoins", 0));
        Host.Run(0.2f);
        // 6000 − 5000 leaves 1000, and the engine level, its label and the coin display all change
        // together.
        Assert.Equal(1000, PlayerPrefs.GetInt("PlayerCoins", 0));
        Assert.Equal(5, PlayerPrefs.GetInt("PlayerEngineLevel", 0));
        Assert.Equal(" Upgraded!", shop.GUITextEngineUpgradeNotice.text);
        Assert.Equal("Engine (level 5/10)", shop.GUITextEngine.text);
        Assert.Equal("1000", shop.GUITextCoinsValue.text);
        Assert.Same(shop.BuyButtonNotPressed, shop.GUITextureEngineBuyButton.texture);
    }

    [Fact]
    public void Too_few_coins_buy_nothing_and_level_10_is_the_cap()
    {
        // 999 coins is too few for the springs upgrade, and tires already stand at the level 10
        // cap.
        PlayerPrefs.SetInt("PlayerCoins", 999);
        PlayerPrefs.SetInt("PlayerTiresLevel", 10);
        Scene.Load("UpgradeParts");
        Scene.Tap(shop.GUITextureSpringsBuyButton);
        Host.Run(0.2f);
        Assert.Equal(" Not enough coins!", shop.GUITextSpringsUpgradeNotice.text);
        Assert.Equal("  - max tires level!", shop.GUITextTiresText.text);
        Scene.Tap(shop.GUITextureTiresBuyButton);
        Host.Run(0.2f);
        Assert.Equal(" Max tires level!", shop.GUITextTiresUpgradeNotice.text);
        // Neither refused purchase takes any coins.
        Assert.Equal(999, PlayerPrefs.GetInt("PlayerCoins", 0));
    }

    [Fact]
    public void Back_and_Continue_load_after_their_blink_and_Sound_and_Rate_act_once_while_held()
    {
        Scene.Load("UpgradeParts");
        // One finger is held on Sound and a second rests at (5, 5), away from the buttons; across
        // 0.1 s of frames, SoundOn ends at 0.
        Host.Touches.Add(new Touch { position = Scene.Centre(shop.GUITextureSoundButton) });
        Host.Touches.Add(new Touch { position = new Vector2(5, 5) });
        Host.Run(0.1f);
        Assert.Equal(0, PlayerPrefs.GetInt("SoundOn", 1));
        // Lifts the held fingers before the taps that follow.
        Host.Touches.Clear();
        Scene.Tap(shop.GUITextureRateButton);
        Assert.Equal(1, PlayerPrefs.GetInt("RateButtonPressed", 0));
        Scene.Tap(shop.GUITextureBackButton);
        Host.Run(0.2f);
        Assert.Equal("MenuMain", Scene.Loaded);

        Scene.Load("UpgradeParts");
        Scene.Tap(shop.GUITextureContinueButton);
        // Continue also waits for its blink, so the level is still UpgradeParts straight after the
        // tap.
        Assert.Equal("UpgradeParts", Scene.Loaded);
        Host.Run(0.2f);
        Assert.Equal("SelectStage", Scene.Loaded);
    }
}

public class OlderSelectStageTests
{
    SelectStageScript select;
    SelectMoreStagesScript more;

    public OlderSelectStageTests()
    {
        Host.Reset();
        Scene.Level("SelectStage", () => select = Scene.Script<SelectStageScript>("Select"));
        Scene.Level("SelectMoreStages", () => more = Scene.Script<SelectMoreStagesScript>("Select"));
        Scene.Level("UpgradeParts");
        Scene.Level("Stage1");
        Scene.Level("Stage6");
    }

    [Fact]
    public void Stage1Level3_opens_once_level_2_succeeded_and_a_touch_loads_Stage1_behind_the_loading_box()
    {
        // Level 3 of stage 1 unlocks only after level 2 has succeeded.
        PlayerPrefs.SetInt("Stage1Level2Succeeded", 1);
        Scene.Load("SelectStage");
        Assert.Same(select.TextureLevel3, select.GUITextureStage1Level3.texture);
        // Fill never sets a texture on a GUITexture, so a null here means the script left level 4
        // locked.
        Assert.Null(select.GUITextureStage1Level4.texture);

        Host.Touches.Add(new Touch { position = Scene.Centre(select.GUITextureStage1Level3) });
        // On the first frame the stage and level numbers are stored and the loading box is drawn;
        // the stage loads on the next frame.
        Host.Frame();
        Assert.Equal((1, 3), (PlayerPrefs.GetInt("StageNumber", 0), PlayerPrefs.GetInt("LevelNumber", 0)));
        Assert.Contains(Host.Drawn, d => d.Kind == "Box" && d.Content == "LoadingScreen");
        Host.Frame();
        Assert.Equal("Stage1", Scene.Loaded);
    }

    [Fact]
    public void A_locked_level_does_nothing_and_Back_and_More_load_after_their_blink()
    {
        Scene.Load("SelectStage");
        Scene.Tap(select.GUITextureStage1Level4);
        // A locked level starts no load and draws no loading box.
        Assert.False(Application.isLoadingLevel);
        Assert.DoesNotContain(Host.Drawn, d => d.Kind == "Box");
        Scene.Tap(select.GUITextureBackButton);
        Host.Run(0.2f);
        Assert.Equal("UpgradeParts", Scene.Loaded);

        Scene.Load("SelectStage");
        Scene.Tap(select.GUITextureMoreButton);
        Host.Run(0.2f);
        Assert.Equal("SelectMoreStages", Scene.Loaded);
    }

    [Fact]
    public void Stage6Level1_opens_on_Stage5Level7Succeeded_and_loads_Stage6_and_Back_returns()
    {
        Scene.Load("SelectMoreStages");
        // Without Stage5Level7Succeeded this level is locked, so the tap does nothing.
        Scene.Tap(more.GUITextureStage6Level1);
        Assert.False(Application.isLoadingLevel);
        Scene.Tap(more.GUITextureBackButton);
        Host.Run(0.2f);
        Assert.Equal("SelectStage", Scene.Loaded);

        PlayerPrefs.SetInt("Stage5Level7Succeeded", 1);
        Scene.Load("SelectMoreStages");
        Assert.Same(more.TextureLevel1, more.GUITextureStage6Level1.texture);
        Scene.Tap(more.GUITextureStage6Level1);
        // Tap runs two frames, enough for the box frame and the load frame, so Stage6 is already
        // loaded.
        Assert.Equal("Stage6", Scene.Loaded);
        Assert.Equal((6, 1), (PlayerPrefs.GetInt("StageNumber", 0), PlayerPrefs.GetInt("LevelNumber", 0)));
    }
}

public class OlderResultsTests
{
    ResultsScript results;

    public OlderResultsTests()
    {
        Host.Reset();
        Scene.Level("Results", () => results = Scene.Script<ResultsScript>("Results"));
        Scene.Level("UpgradeParts");
    }

    [Fact]
    public void Delivered_in_40s_on_level_3_with_a_best_time_and_250_of_distance_adds_355_coins()
    {
        // Cargo delivered, 40 s on level 3, a new best time and 250 units of distance.
        PlayerPrefs.SetInt("CargoArrived", 1);
        PlayerPrefs.SetFloat("FinishedTime", 40);
        PlayerPrefs.SetInt("LevelNumber", 3);
        PlayerPrefs.SetInt("NewBestTime", 1);
        PlayerPrefs.SetFloat("DistanceTravelledWithCargo", 250);
        Scene.Load("Results");
        Assert.Equal("Excellent, all cargo was delivered!", results.GUITextResultsText.text);
        // 130 coins for time, 100 for the best time and 125 for distance add up to the 355 shown
        // below.
        Assert.Equal("Time: 40.00       + 130 coins", results.GUITextTimePoints.text);
        Assert.Equal("New best time!    + 100 coins", results.GUITextNewBestTimePoints.text);
        Assert.Equal("Distance: 250     + 125 coins", results.GUITextDistanceTravelledWithCargoPoints.text);
        Assert.Equal("Coins now:    355", results.GUITextCoinsNow.text);
        // Results clears these two keys once it has shown them.
        Assert.Equal(0, PlayerPrefs.GetInt("CargoArrived", 1));
        Assert.Equal(0, PlayerPrefs.GetFloat("DistanceTravelledWithCargo", 1));

        Scene.Tap(results.GUITextureContinueButton);
        Host.Run(0.2f);
        Assert.Equal("UpgradeParts", Scene.Loaded);
    }

    [Fact]
    public void Dropped_cargo_pays_a_quarter_of_the_distance()
    {
        // CargoArrived is never set, so the cargo counts as dropped: a quarter of 250 is 62.5,
        // paid as 62.
        PlayerPrefs.SetFloat("DistanceTravelledWithCargo", 250);
        Scene.Load("Results");
        Assert.Equal("Cargo was dropped!", results.GUITextResultsText.text);
        Assert.Equal("Distance: 250     + 62 coins", results.GUITextDistanceTravelledWithCargoPoints.text);
        Assert.Equal(62, PlayerPrefs.GetInt("PlayerCoins", 0));
    }

    [Fact]
    public void The_rate_window_shows_on_the_25th_visit_and_Close_or_Rate_ends_it()
    {
        // With the counter at 24 this load is the 25th visit, and the rate window appears.
        PlayerPrefs.SetInt("ResultsMenuRatePopUpShownCounter", 24);
        Scene.Load("Results");
        Assert.Contains(Host.Drawn, d => d.Kind == "Window");
        // Scene.Click looks up the label with Last, which throws if that label was not drawn on
        // the last frame; the window closes on the next frame.
        Scene.Click("Close");
        Host.Frame();
        Assert.DoesNotContain(Host.Drawn, d => d.Kind == "Window");

        // With the counter at 49 this load is the 50th visit; Click("Rate") would throw if the
        // window had not been drawn.
        PlayerPrefs.SetInt("ResultsMenuRatePopUpShownCounter", 49);
        Scene.Load("Results");
        Scene.Click("Rate");
        Assert.Equal(1, PlayerPrefs.GetInt("RateButtonPressed", 0));
        Assert.Single(Host.OpenedUrls);
        Host.Frame();
        Assert.DoesNotContain(Host.Drawn, d => d.Kind == "Window");

        Scene.Tap(results.GUITextureSoundButton);
        Assert.Equal(0, PlayerPrefs.GetInt("SoundOn", 1));
    }
}

public class SelectTruckTests
{
    public SelectTruckTests() => Host.Reset();

    [Fact]
    public void A_tap_swaps_the_trucks_and_Back_loads_UpgradeParts_after_its_blink()
    {
        SelectTruckScript select = null;
        Scene.Level("UpgradeParts");
        Scene.Build(() =>
        {
            select = Scene.Script<SelectTruckScript>("Select");
            // The trucks start at −1.3 and 6.7 on x.
            select.CaterpillarPrefab.transform.position = new Vector3(-1.3f, 0, 0);
            select.TransporterPrefab.transform.position = new Vector3(6.7f, 0, 0);
        });
        Assert.Equal("Version 1.00", select.GUITextVersionNumber.text);
        Scene.Touch(new Vector2(400, 240));
        // After one touch the two trucks have swapped x positions.
        Assert.Equal(6.7f, select.CaterpillarPrefab.transform.position.x, 4);
        Assert.Equal(-1.3f, select.TransporterPrefab.transform.position.x, 4);
        Scene.Touch(new Vector2(400, 240));
        // After a second touch the caterpillar is back at −1.3, while the transporter moves on to
        // −9.3.
        Assert.Equal(-1.3f, select.CaterpillarPrefab.transform.position.x, 4);
        Assert.Equal(-9.3f, select.TransporterPrefab.transform.position.x, 4);

        Scene.Tap(select.GUITextureSoundButton);
        Assert.Equal(0, PlayerPrefs.GetInt("SoundOn", 1));
        Scene.Tap(select.GUITextureBackButton);
        Host.Run(0.2f);
        Assert.Equal("UpgradeParts", Scene.Loaded);
    }
}

public class MenuScriptTests
{
    public MenuScriptTests() => Host.Reset();

    [Fact]
    public void A_click_on_Level_1_loads_the_level_at_build_index_1()
    {
        // Menu is registered first and Track second; the test name calls Track build index 1.
        Scene.Level("Menu", () => new GameObject("Menu").Add<MenuScript>());
        Scene.Level("Track");
        Scene.Load("Menu");
        Scene.Click("Level 1");
        // The load requested by the click shows up only after one more frame.
        Host.Frame();
        Assert.Equal("Track", Scene.Loaded);
    }
}
