/*
 * Presses the public button methods of the main menu, upgrade shop, stage selection and results
 * screens, and checks the music player and the loading overlay, with device facts such as SIM
 * country and time zone set on Host and saved progress in PlayerPrefs. Each constructor resets
 * Host and registers, with Scene.Level, every level the screen can move to. When a level's setup
 * runs, it stores that screen's UIManager script in a field. After Scene.Load enters a level, a
 * level asked for by a button is expected to appear only after the next Host.Frame, with
 * Scene.Overlay on in between. Prices, coin payouts, level unlocks and the rate-dialog counter are
 * checked against exact numbers.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Jobs 1-5 and 11: the uGUI screens, the music player and the loading overlay.
public class MainMenuTests
{
    UIManagerMenuMain menu;

    public MainMenuTests()
    {
        Host.Reset();
        // This setup runs each time MenuMain loads, so the menu field always points to the script
        // of the most recent load.
        Scene.Level("MenuMain", () =>
        {
            // Scene.Persistent gives the level the objects that Scene.Music and Scene.Overlay
            // report on. The music and overlay test counts them as "JukeBox" and
            // "ImgLoadingScreen".
            Scene.Persistent();
            menu = Scene.Script<UIManagerMenuMain>("UIManager");
        });
        // UpgradeParts is registered with no content, only so that Play has a level to load.
        Scene.Level("UpgradeParts");
    }

    [Fact]
    public void Wakes_with_hidden_banner_and_music_and_Play_loads_UpgradeParts_behind_the_overlay()
    {
        Scene.Load("MenuMain");
        // On waking, the menu is expected to request the second banner id at top centre and keep
        // it hidden, to set the interstitial id, to start the music and to show the sound-on
        // sprite.
        Assert.Equal(UIManagerMenuMain.IdBanner2, AdMobAndroid.BannerId);
        Assert.Equal(AdMobAdPlacement.TOP_CENTER, AdMobAndroid.BannerPlacement);
        Assert.True(AdMobAndroid.BannerHidden);
        Assert.Equal(UIManagerMenuMain.IdInterstitial, AdMobAndroid.InterstitialId);
        Assert.True(Scene.Music);
        Assert.Same(menu.SoundOn, menu.ButtonSound.image.sprite);

        // Play shows the overlay at once. The level change and the hiding of the overlay are
        // expected only on the next frame.
        menu.Play();
        Assert.True(Scene.Overlay);
        Host.Frame();
        Assert.Equal("UpgradeParts", Scene.Loaded);
        Assert.False(Scene.Overlay);
    }

    /// <summary>
    /// The rows show that a European zone or UTC brings up the notice and New York alone does not.
    /// A SIM country of "de" brings it up in New York. A network country of "fr" counts with phone
    /// type 1 but not with phone type 2.
    /// </summary>
    [Theory]
    [InlineData("", "", 0, "Europe/Paris", true)]
    [InlineData("", "", 0, "UTC", true)]
    [InlineData("", "", 0, "America/New_York", false)]
    [InlineData("de", "", 0, "America/New_York", true)]
    [InlineData("", "fr", 1, "America/New_York", true)]
    [InlineData("", "fr", 2, "America/New_York", false)]
    public void Privacy_notice_follows_SIM_network_and_time_zone(string sim, string network, int phoneType, string zone, bool shown)
    {
        (Host.SimCountry, Host.NetworkCountry, Host.PhoneType, Host.TimeZoneId) = (sim, network, phoneType, zone);
        Scene.Load("MenuMain");
        Assert.Equal(shown, menu.DialogCookie.activeSelf);
    }

    [Fact]
    public void Cookie_OK_hides_the_notice_for_good_and_details_open_the_policy()
    {
        Host.TimeZoneId = "Europe/Paris";
        Scene.Load("MenuMain");
        // The policy link must be the only URL opened. OK then saves CookiesAccepted = 1, and a
        // reload in a European zone must keep the notice hidden.
        menu.CookieDetails();
        Assert.Contains("policies/privacy", Host.OpenedUrls.Single());
        menu.CookieOk();
        Assert.False(menu.DialogCookie.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("CookiesAccepted", 0));

        Scene.Load("MenuMain");
        Assert.False(menu.DialogCookie.activeSelf);
    }

    [Fact]
    public void Credits_Rate_Quit_and_Sound_buttons()
    {
        Scene.Load("MenuMain");
        menu.CreditsOpen();
        Assert.True(menu.DialogCredits.activeSelf);
        menu.CreditsClose();
        Assert.False(menu.DialogCredits.activeSelf);

        menu.Rate();
        Assert.Equal(1, PlayerPrefs.GetInt("RateButtonPressed", 0));
        Assert.StartsWith("market://details?id=", Host.OpenedUrls.Single());

        // Sound turns the music off and saves SoundOn = 0 with the off sprite. Pressing it again
        // turns the music back on and saves 1.
        menu.Sound();
        Assert.False(Scene.Music);
        Assert.Equal(0, PlayerPrefs.GetInt("SoundOn", 1));
        Assert.Same(menu.SoundOff, menu.ButtonSound.image.sprite);
        menu.Sound();
        Assert.True(Scene.Music);
        Assert.Equal(1, PlayerPrefs.GetInt("SoundOn", 0));

        // Quit is expected to ask the host to quit once and to show the overlay.
        menu.Quit();
        Assert.Equal(1, Host.Quits);
        Assert.True(Scene.Overlay);
    }

    [Fact]
    public void Music_stays_off_when_it_was_turned_off()
    {
        // A saved SoundOn of 0 must be honoured on load, with no music and the off sprite from the
        // start.
        PlayerPrefs.SetInt("SoundOn", 0);
        Scene.Load("MenuMain");
        Assert.False(Scene.Music);
        Assert.Same(menu.SoundOff, menu.ButtonSound.image.sprite);
    }
}

public class UpgradePartsTests
{
    UIManagerUpgradeParts shop;

    public UpgradePartsTests()
    {
        Host.Reset();
        Scene.Level("UpgradeParts", () => shop = Scene.Script<UIManagerUpgradeParts>("UIManager"));
        Scene.Level("SelectStage");
        Scene.Level("MenuMain");
    }

    [Fact]
    public void Buying_the_engine_with_1000_coins_costs_400_and_the_texts_follow()
    {
        // The flag is cleared and the banner hidden first, so the asserts that follow show that
        // loading the shop sets the flag and shows the banner again.
        UIManagerMenuMain.InterstitialShownInUpgradePartsScript = false;
        PlayerPrefs.SetInt("PlayerCoins", 1000);
        AdMobAndroid.hideBanner(true);
        Scene.Load("UpgradeParts");
        Assert.True(UIManagerMenuMain.InterstitialShownInUpgradePartsScript);
        Assert.False(AdMobAndroid.BannerHidden);
        Assert.Equal("1000", shop.TextCoins2.text);
        Assert.Equal("Engine (level 1/10)", shop.TextEngine1.text);
        // At level 1 the next level costs 400 for the engine, 300 for springs and 200 for tires.
        Assert.Equal("- level 2, cost 400", shop.TextEngine2.text);
        Assert.Equal("- level 2, cost 300", shop.TextSprings2.text);
        Assert.Equal("- level 2, cost 200", shop.TextTires2.text);

        // Buying takes 400 from 1000 (600 left), raises PlayerEngineLevel to 2 and shows "
        // Upgraded!". The next engine level is then priced at 600.
        shop.ButtonBuyEngine();
        Assert.Equal(600, PlayerPrefs.GetInt("PlayerCoins", 0));
        Assert.Equal(2, PlayerPrefs.GetInt("PlayerEngineLevel", 0));
        Assert.Equal(" Upgraded!", shop.TextEngine3.text);
        Assert.Equal("Engine (level 2/10)", shop.TextEngine1.text);
        Assert.Equal("- level 3, cost 600", shop.TextEngine2.text);
        Assert.Equal("600", shop.TextCoins2.text);

        // Continue loads SelectStage on the next frame.
        shop.Continue();
        Host.Frame();
        Assert.Equal("SelectStage", Scene.Loaded);
    }

    [Fact]
    public void Too_few_coins_buy_nothing_and_level_10_is_the_cap()
    {
        // 299 coins is one short of the 300 that springs cost. Tires saved at level 10 sit at the
        // cap.
        PlayerPrefs.SetInt("PlayerCoins", 299);
        PlayerPrefs.SetInt("PlayerTiresLevel", 10);
        Scene.Load("UpgradeParts");
        // A failed purchase only changes the message. The springs level keeps its default of 1 and
        // the coins stay at 299.
        shop.ButtonBuySprings();
        Assert.Equal(" Not enough coins!", shop.TextSprings3.text);
        Assert.Equal(1, PlayerPrefs.GetInt("PlayerSpringsLevel", 1));
        Assert.Equal(299, PlayerPrefs.GetInt("PlayerCoins", 0));

        Assert.Equal("Tires (level 10/10)", shop.TextTires1.text);
        Assert.Equal("- max tires level!", shop.TextTires2.text);
        // At level 10 the tires show max-level texts, and buying leaves the coins untouched.
        shop.ButtonBuyTires();
        Assert.Equal(" Max tires level!", shop.TextTires3.text);
        Assert.Equal(299, PlayerPrefs.GetInt("PlayerCoins", 0));
    }

    [Fact]
    public void Back_Rate_and_Sound()
    {
        Scene.Load("UpgradeParts");
        shop.Rate();
        Assert.Equal(1, PlayerPrefs.GetInt("RateButtonPressed", 0));
        shop.Sound();
        Assert.Equal(0, PlayerPrefs.GetInt("SoundOn", 1));
        Assert.Same(shop.SoundOff, shop.ButtonSound.image.sprite);
        // Back returns to MenuMain on the next frame.
        shop.Back();
        Host.Frame();
        Assert.Equal("MenuMain", Scene.Loaded);
    }
}

public class SelectStageTests
{
    UIManagerSelectStage select;
    UIManagerSelectStageMore more;

    public SelectStageTests()
    {
        Host.Reset();
        // Stages 1 to 5 each get seven buttons. On the more-stages screen, stage 6 gets seven and
        // stages 7 to 10 get six.
        Scene.Level("SelectStage", () =>
        {
            Scene.Persistent();
            select = Scene.Script<UIManagerSelectStage>("UIManager");
            select.ListOfStage1Buttons = Buttons(7);
            select.ListOfStage2Buttons = Buttons(7);
            select.ListOfStage3Buttons = Buttons(7);
            select.ListOfStage4Buttons = Buttons(7);
            select.ListOfStage5Buttons = Buttons(7);
            select.ListOfButtonSprites = Sprites();
        });
        Scene.Level("SelectMoreStages", () =>
        {
            more = Scene.Script<UIManagerSelectStageMore>("UIManager");
            more.ListOfStage6Buttons = Buttons(7);
            more.ListOfStage7Buttons = Buttons(6);
            more.ListOfStage8Buttons = Buttons(6);
            more.ListOfStage9Buttons = Buttons(6);
            more.ListOfStage10Buttons = Buttons(6);
            more.ListOfButtonSprites = Sprites();
        });
        Scene.Level("UpgradeParts");
        foreach (var stage in Enumerable.Range(1, 10))
            Scene.Level("Stage" + stage);
    }

    static System.Collections.Generic.List<Button> Buttons(int count) =>
        Enumerable.Range(1, count).Select(n => Scene.Button("Level" + n)).ToList();

    /// <summary>
    /// Eight sprites, "Level1" to "Level7", followed by "Lock" as the last entry.
    /// </summary>
    static System.Collections.Generic.List<Sprite> Sprites() =>
        Enumerable.Range(1, 7).Select(n => new Sprite { name = "Level" + n }).Append(new Sprite { name = "Lock" }).ToList();

    /// <summary>
    /// A button's state is read from the name of the sprite it shows.
    /// </summary>
    static string Shown(Button button) => button.image.sprite.name;

    [Fact]
    public void Level_sprites_follow_the_Succeeded_keys_and_an_open_level_loads_its_stage()
    {
        // One saved success on stage 1 level 1 opens level 2 of that stage only. Level 3 and
        // beyond stay locked, and stage 2 shows only its level 1 open.
        PlayerPrefs.SetInt("Stage1Level1Succeeded", 1);
        Scene.Load("SelectStage");
        Assert.Equal(new[] { "Level1", "Level2", "Lock", "Lock" }, select.ListOfStage1Buttons.Take(4).Select(Shown));
        Assert.Equal(new[] { "Level1", "Lock" }, select.ListOfStage2Buttons.Take(2).Select(Shown));

        // Choosing an open level saves StageNumber 1 and LevelNumber 2, shows the overlay and
        // loads Stage1 on the next frame.
        select.ButtonsStage1Manager(2);
        Assert.Equal((1, 2), (PlayerPrefs.GetInt("StageNumber", 0), PlayerPrefs.GetInt("LevelNumber", 0)));
        Assert.True(Scene.Overlay);
        Host.Frame();
        Assert.Equal("Stage1", Scene.Loaded);
    }

    [Fact]
    public void A_locked_level_loads_nothing_and_level_1_is_always_open()
    {
        Scene.Load("SelectStage");
        // A locked level starts no load and leaves StageNumber at its default of 0.
        select.ButtonsStage3Manager(2);
        Assert.False(Application.isLoadingLevel);
        Assert.Equal(0, PlayerPrefs.GetInt("StageNumber", 0));

        // No success is saved anywhere, yet level 1 of stage 5 is open and loads.
        select.ButtonsStage5Manager(1);
        Host.Frame();
        Assert.Equal("Stage5", Scene.Loaded);
    }

    [Fact]
    public void More_Back_Rate_and_Sound()
    {
        Scene.Load("SelectStage");
        select.Rate();
        Assert.Equal(1, PlayerPrefs.GetInt("RateButtonPressed", 0));
        // The sound is turned off here, and the SelectMoreStages screen is expected to show the
        // off sprite when it opens.
        select.Sound();
        Assert.False(Scene.Music);
        select.More();
        Host.Frame();
        Assert.Equal("SelectMoreStages", Scene.Loaded);
        Assert.Same(more.SoundOff, more.ButtonSound.image.sprite);
        more.Back();
        Host.Frame();
        select.Back();
        Host.Frame();
        // Host.Loads records every level entered, in order: the first load, More, Back from the
        // more screen, then Back from stage selection to UpgradeParts.
        Assert.Equal(new[] { "SelectStage", "SelectMoreStages", "SelectStage", "UpgradeParts" }, Host.Loads);
    }

    [Fact]
    public void Stages_6_to_10_open_by_the_same_rule()
    {
        // Only level 3 of stage 6 has succeeded, so only level 4 opens besides level 1. Levels 2,
        // 3 and 5 stay locked, which means a level opens on its own predecessor's success and not
        // along a chain.
        PlayerPrefs.SetInt("Stage6Level3Succeeded", 1);
        Scene.Load("SelectMoreStages");
        Assert.Equal(new[] { "Level1", "Lock", "Lock", "Level4", "Lock" }, more.ListOfStage6Buttons.Take(5).Select(Shown));
        Assert.Equal("Level1", Shown(more.ListOfStage10Buttons[0]));

        // Level 2 of stage 10 is locked and loads nothing. Level 4 of stage 6 is open, loads
        // Stage6 and saves (6, 4).
        more.ButtonsStage10Manager(2);
        Assert.False(Application.isLoadingLevel);
        more.ButtonsStage6Manager(4);
        Host.Frame();
        Assert.Equal("Stage6", Scene.Loaded);
        Assert.Equal((6, 4), (PlayerPrefs.GetInt("StageNumber", 0), PlayerPrefs.GetInt("LevelNumber", 0)));
    }
}

public class ResultsTests
{
    UIManagerResults results;

    public ResultsTests()
    {
        Host.Reset();
        Scene.Level("Results", () =>
        {
            Scene.Persistent();
            results = Scene.Script<UIManagerResults>("UIManager");
        });
        Scene.Level("UpgradeParts");
        Scene.Level("Stage4");
    }

    /// <summary>
    /// Writes the five keys a finished run leaves for the results screen to read.
    /// </summary>
    static void Run(int arrived, float time, int level, int best, float distance)
    {
        PlayerPrefs.SetInt("CargoArrived", arrived);
        PlayerPrefs.SetFloat("FinishedTime", time);
        PlayerPrefs.SetInt("LevelNumber", level);
        PlayerPrefs.SetInt("NewBestTime", best);
        PlayerPrefs.SetFloat("DistanceTravelledWithCargo", distance);
    }

    [Fact]
    public void Delivered_in_40s_on_level_3_with_a_best_time_and_250_of_distance_adds_355_coins()
    {
        PlayerPrefs.SetInt("PlayerCoins", 50);
        Run(1, 40, 3, 1, 250);
        Scene.Load("Results");
        Assert.Equal("All cargo delivered!", results.TextResults.text);
        Assert.Equal("Time: 40.00", results.TextTimePoints.text);
        Assert.Equal("+ 130", results.TextTimePointsValue.text);
        Assert.Equal("+ 100", results.TextNewBestTimePointsValue.text);
        Assert.Equal("+ 125", results.TextDistancePointsValue.text);
        Assert.Equal("405", results.TextCoinsNowValue.text);
        Assert.Equal(405, PlayerPrefs.GetInt("PlayerCoins", 0));
        // Once the screen has paid out, each run key reads back as 0.
        Assert.Equal(0, PlayerPrefs.GetInt("CargoArrived", 1));
        Assert.Equal(0, PlayerPrefs.GetFloat("FinishedTime", 1));
        Assert.Equal(0, PlayerPrefs.GetInt("NewBestTime", 1));
        Assert.Equal(0, PlayerPrefs.GetFloat("DistanceTravelledWithCargo", 1));

        results.Continue();
        Host.Frame();
        Assert.Equal("UpgradeParts", Scene.Loaded);
    }

    /// <summary>
    /// Undelivered cargo at 250 distance pays 62, fewer than the 125 a delivery pays for the same
    /// distance. The other rows pin the caps. 1000 of distance undelivered pays 200, a 10 s
    /// delivery on level 1 pays 200, and level 10 at 40 s with 1000 of distance pays 400.
    /// </summary>
    [Theory]
    [InlineData(0, 40, 3, 0, 250, 62)]
    [InlineData(0, 0, 1, 0, 1000, 200)]
    [InlineData(1, 10, 1, 0, 0, 200)]
    [InlineData(1, 40, 10, 0, 1000, 400)]
    public void Coins_follow_the_rules_and_caps(int arrived, float time, int level, int best, float distance, int coins)
    {
        Run(arrived, time, level, best, distance);
        Scene.Load("Results");
        Assert.Equal(coins, PlayerPrefs.GetInt("PlayerCoins", 0));
        Assert.Equal(coins.ToString(), results.TextCoinsNowValue.text);
    }

    [Fact]
    public void Rate_dialog_opens_on_the_25th_visit_and_never_once_rated()
    {
        // Starting from 23, the first visit does not open the dialog and the second visit does,
        // the 25th.
        PlayerPrefs.SetInt("ResultsMenuRatePopUpShownCounter", 23);
        Scene.Load("Results");
        Assert.False(results.DialogRate.activeSelf);
        Scene.Load("Results");
        Assert.True(results.DialogRate.activeSelf);
        results.NotNow();
        Assert.False(results.DialogRate.activeSelf);
        results.Rate();
        Assert.Equal(1, PlayerPrefs.GetInt("RateButtonPressed", 0));

        // After Rate, a visit from 49 opens no dialog and leaves the counter at 49, so counting
        // stops once the player has rated.
        PlayerPrefs.SetInt("ResultsMenuRatePopUpShownCounter", 49);
        Scene.Load("Results");
        Assert.False(results.DialogRate.activeSelf);
        Assert.Equal(49, PlayerPrefs.GetInt("ResultsMenuRatePopUpShownCounter", 0));
    }

    [Fact]
    public void Again_reloads_the_stage_behind_the_overlay()
    {
        // Again uses the saved StageNumber to pick the level, and here loads Stage4 behind the
        // overlay.
        PlayerPrefs.SetInt("StageNumber", 4);
        Scene.Load("Results");
        results.Again();
        Assert.True(Scene.Overlay);
        Host.Frame();
        Assert.Equal("Stage4", Scene.Loaded);
    }
}

public class MusicAndOverlayTests
{
    public MusicAndOverlayTests() => Host.Reset();

    [Fact]
    public void A_later_copy_destroys_itself_while_the_first_plays_on_and_the_overlay_hides_after_the_load()
    {
        // Both levels add the persistent objects. After the load, one JukeBox and one
        // ImgLoadingScreen must remain, and the static instances must still be the first ones.
        Scene.Level("MenuMain", Scene.Persistent);
        Scene.Level("UpgradeParts", Scene.Persistent);
        Scene.Load("MenuMain");
        var (jukeBox, overlay) = (JukeBoxScript.instance, LoadingScreen.Instance);
        JukeBoxScript.Play();
        Assert.False(Scene.Overlay);

        LoadingScreen.Show();
        Application.LoadLevel("UpgradeParts");
        Assert.True(Scene.Overlay);
        Host.Frame();
        Assert.Same(jukeBox, JukeBoxScript.instance);
        Assert.Same(overlay, LoadingScreen.Instance);
        Assert.Equal(1, Scene.Count("JukeBox"));
        Assert.Equal(1, Scene.Count("ImgLoadingScreen"));
        // The music started in MenuMain is expected to keep playing through the load, while the
        // overlay hides after the frame.
        Assert.True(Scene.Music);
        Assert.False(Scene.Overlay);

        JukeBoxScript.Pause();
        Assert.False(Scene.Music);
    }
}
