/*
 * Runs an upgrade shop screen where the player spends coins stored in PlayerPrefs to raise engine,
 * springs and tires levels, each capped at 10. Awake styles the labels, restores the sound setting
 * and sets the per-part cost multipliers. Start then relies on those multipliers when it fills the
 * level and cost labels through the three Create...Text methods. Update polls touches each frame
 * and starts one blink coroutine per button press. After a 0.2 second pressed look, each buy
 * coroutine checks the level and coins, writes the new values back to PlayerPrefs and redraws the
 * labels. The back and continue coroutines load another scene instead, and the sound button
 * toggles the music and stores the choice.
 */
using Boo.Lang.Runtime;
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class UpgradePartsScript : MonoBehaviour
{
    public AudioClip ClickSound;
    public GUIText GUITextHeader;
    public GUIText GUITextCoins;
    public GUIText GUITextCoinsValue;
    public GUIText GUITextEngine;
    public GUIText GUITextSprings;
    public GUIText GUITextTires;
    public GUIText GUITextEngineText;
    public GUIText GUITextSpringsText;
    public GUIText GUITextTiresText;
    public GUIText GUITextEngineUpgradeNotice;
    public GUIText GUITextSpringsUpgradeNotice;
    public GUIText GUITextTiresUpgradeNotice;
    public GUITexture GUITextureEngineBuyButton;
    public GUITexture GUITextureSpringsBuyButton;
    public GUITexture GUITextureTiresBuyButton;
    public Texture BuyButtonNotPressed;
    public Texture BuyButtonPressed;
    public GUITexture GUITextureBackButton;
    public Texture BackButtonNotPressed;
    public Texture BackButtonPressed;
    public GUITexture GUITextureContinueButton;
    public Texture ContinueButtonNotPressed;
    public Texture ContinueButtonPressed;
    /// <summary>
    /// These hold zero until Awake sets them, so Start and the buy coroutines depend on Awake
    /// having run first, which Unity guarantees for the same component.
    /// </summary>
    private int LevelCostMultiplierEngine;
    private int LevelCostMultiplierSprings;
    private int LevelCostMultiplierTires;
    /// <summary>
    /// One flag per button records that a touch has already triggered it, so Update fires the
    /// action when a press first lands rather than on every frame the finger stays down.
    /// </summary>
    private bool GUITextureEngineBuyButtonStillPressed;
    private bool GUITextureSpringsBuyButtonStillPressed;
    private bool GUITextureTiresBuyButtonStillPressed;
    private bool GUITextureBackButtonStillPressed;
    private bool GUITextureContinueButtonStillPressed;
    public GUITexture GUITextureRateButton;
    public GUITexture GUITextureSoundButton;
    public Texture SoundOnTexture;
    public Texture SoundOffTexture;
    /// <summary>
    /// Mirrors the "SoundOn" PlayerPrefs key; the toggle only ever writes 0 or 1, but Awake reads
    /// whatever is stored.
    /// </summary>
    private int SoundOn;
    private bool GUITextureSoundButtonStillPressed;
    /// <summary>
    /// Awake overwrites this with light grey, so any value set in the inspector is replaced before
    /// the labels are coloured.
    /// </summary>
    public Color MenuFontColor;
    /// <summary>
    /// The constructor gives 0.65 as the default; as a public serialized field, a value saved in
    /// the inspector replaces it after construction, and both scaling methods multiply by whatever
    /// it holds.
    /// </summary>
    public float ScaleRatio;
    public UpgradePartsScript()
    {
        this.ScaleRatio = 0.65f;
    }

    public virtual void Awake()
    {
        // The flag is static on MainMenuScript and is set before the readiness check, so if no
        // interstitial is ready on this visit, later visits skip the attempt while the flag stays
        // true.
        if (!MainMenuScript.InterstitialShownInUpgradePartsScript)
        {
            MainMenuScript.InterstitialShownInUpgradePartsScript = true;
            if (AdMobAndroid.isInterstitalReady())
                AdMobAndroid.displayInterstital();
        }
        // Every label gets the same colour through its material, so a change here recolours the
        // whole screen.
        this.MenuFontColor = new Color(0.8f, 0.8f, 0.8f);
        this.GUITextHeader.material.color = this.MenuFontColor;
        this.GUITextCoins.material.color = this.MenuFontColor;
        this.GUITextCoinsValue.material.color = this.MenuFontColor;
        this.GUITextEngine.material.color = this.MenuFontColor;
        this.GUITextSprings.material.color = this.MenuFontColor;
        this.GUITextTires.material.color = this.MenuFontColor;
        this.GUITextEngineText.material.color = this.MenuFontColor;
        this.GUITextSpringsText.material.color = this.MenuFontColor;
        this.GUITextTiresText.material.color = this.MenuFontColor;
        this.GUITextEngineUpgradeNotice.material.color = this.MenuFontColor;
        this.GUITextSpringsUpgradeNotice.material.color = this.MenuFontColor;
        this.GUITextTiresUpgradeNotice.material.color = this.MenuFontColor;
        // A missing key counts as 1, so sound starts on for a first run; any nonzero stored value
        // takes the "on" branch.
        this.SoundOn = PlayerPrefs.GetInt("SoundOn", 1);
        if (this.SoundOn != 0)
        {
            this.GUITextureSoundButton.texture = this.SoundOnTexture;
            // Music is started only when a JukeBoxScript instance exists, so opening this screen
            // without one leaves the sound button showing "on" but plays nothing.
            if (JukeBoxScript.instance != null)
                JukeBoxScript.Play();
        }
        else
        {
            this.GUITextureSoundButton.texture = this.SoundOffTexture;
        }
        // Upgrade cost is (current level + 1) times these values: engine 1 → 2 costs 2000, springs
        // 3 → 4 costs 2000, tires 9 → 10 costs 7500. Raising a part from 1 to 10 costs 54 times
        // its multiplier in all, e.g. 54000 coins for the engine.
        this.LevelCostMultiplierEngine = 1000;
        this.LevelCostMultiplierSprings = 500;
        this.LevelCostMultiplierTires = 750;
    }

    public virtual void Start()
    {
        // Only an exact 480×320 screen is scaled; any other size, including 320×480 portrait,
        // keeps the layout as placed in the scene.
        if (Screen.width == 480 && Screen.height == 320)
        {
            this.ScaleLayoutGUITextsForSmallScreen();
            this.ScaleLayoutGUITexturesForSmallScreen();
        }
        this.GUITextCoins.text = "Coins:";
        // A player with no saved coins sees 0.
        this.GUITextCoinsValue.text = PlayerPrefs.GetInt("PlayerCoins", 0).ToString();
        // These run after Awake, so the multipliers already hold their costs and the shown prices
        // are not zero.
        this.CreateEngineText();
        this.CreateSpringsText();
        this.CreateTiresText();
    }

    public virtual void CreateEngineText()
    {
        int playerEngineLevel = PlayerPrefs.GetInt("PlayerEngineLevel", 1);
        // The header shows the stored level out of 10, e.g. a stored 3 reads "Engine (level
        // 3/10)".
        this.GUITextEngine.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("Engine (level ", playerEngineLevel), "/10)");
        // A stored level of 10 or more shows the max line; below it the next level and its price
        // appear, e.g. level 3 gives "  - level 4, cost 4000".
        if (playerEngineLevel >= 10)
        {
            this.GUITextEngineText.text = "  - max engine level!";
        }
        else
        {
            this.GUITextEngineText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("  - level ", playerEngineLevel + 1), ", cost "), (playerEngineLevel + 1) * this.LevelCostMultiplierEngine);
        }
    }

    public virtual void CreateSpringsText()
    {
        int playerSpringsLevel = PlayerPrefs.GetInt("PlayerSpringsLevel", 1);
        this.GUITextSprings.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("Springs (level ", playerSpringsLevel), "/10)");
        // Same rule as the engine text with the 500 multiplier: level 1 gives "  - level 2, cost
        // 1000".
        if (playerSpringsLevel >= 10)
        {
            this.GUITextSpringsText.text = "  - max springs level!";
        }
        else
        {
            this.GUITextSpringsText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("  - level ", playerSpringsLevel + 1), ", cost "), (playerSpringsLevel + 1) * this.LevelCostMultiplierSprings);
        }
    }

    public virtual void CreateTiresText()
    {
        int playerTiresLevel = PlayerPrefs.GetInt("PlayerTiresLevel", 1);
        this.GUITextTires.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("Tires (level ", playerTiresLevel), "/10)");
        // Same rule with the 750 multiplier: level 5 gives "  - level 6, cost 4500".
        if (playerTiresLevel >= 10)
        {
            this.GUITextTiresText.text = "  - max tires level!";
        }
        else
        {
            this.GUITextTiresText.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("  - level ", playerTiresLevel + 1), ", cost "), (playerTiresLevel + 1) * this.LevelCostMultiplierTires);
        }
    }

    /// <summary>
    /// Each button acts once per press: the StillPressed flag is raised on the first frame a touch
    /// hits it and cleared when the only touch misses it or no touches remain, so holding a finger
    /// down does not repeat the action every frame, whatever other fingers touch.
    /// </summary>
    public virtual void Update()
    {
        Touch[] touches = Input.touches;
        // Every touch is tested against every button, so two fingers can press different buttons
        // in the same frame, each acting once.
        for (int i = 0; i < touches.Length; i++)
        {
            Touch touch = touches[i];
            // The sound toggle runs directly, with no blink delay, once per press.
            if (this.GUITextureSoundButton.HitTest(touch.position))
            {
                if (!this.GUITextureSoundButtonStillPressed)
                {
                    this.GUITextureSoundButtonStillPressed = true;
                    this.ChangeGUITextureSoundButton();
                }
            }
            else if (Input.touchCount == 1)
            {
                this.GUITextureSoundButtonStillPressed = false;
            }
            if (this.GUITextureRateButton.HitTest(touch.position) && touch.phase == TouchPhase.Began)
            {
                // Only the frame a touch begins on it counts, so a held finger opens the store once.
                PlayerPrefs.SetInt("RateButtonPressed", 1);
                Application.OpenURL("market://details?id=com.telnevo.truckchallenge");
            }
            // The purchase runs inside the coroutine after its blink. Lifting the finger and
            // tapping again within 0.2 seconds starts a second coroutine, and the two run in turn,
            // each checking coins on its own.
            if (this.GUITextureEngineBuyButton.HitTest(touch.position))
            {
                if (!this.GUITextureEngineBuyButtonStillPressed)
                {
                    this.GUITextureEngineBuyButtonStillPressed = true;
                    this.StartCoroutine(this.BlinkGUITextureEngineBuyButton());
                }
            }
            else if (Input.touchCount == 1)
            {
                this.GUITextureEngineBuyButtonStillPressed = false;
            }
            if (this.GUITextureSpringsBuyButton.HitTest(touch.position))
            {
                if (!this.GUITextureSpringsBuyButtonStillPressed)
                {
                    this.GUITextureSpringsBuyButtonStillPressed = true;
                    this.StartCoroutine(this.BlinkGUITextureSpringsBuyButton());
                }
            }
            else if (Input.touchCount == 1)
            {
                this.GUITextureSpringsBuyButtonStillPressed = false;
            }
            if (this.GUITextureTiresBuyButton.HitTest(touch.position))
            {
                if (!this.GUITextureTiresBuyButtonStillPressed)
                {
                    this.GUITextureTiresBuyButtonStillPressed = true;
                    this.StartCoroutine(this.BlinkGUITextureTiresBuyButton());
                }
            }
            else if (Input.touchCount == 1)
            {
                this.GUITextureTiresBuyButtonStillPressed = false;
            }
            // Leaving the screen also waits for the blink, so the pressed texture is seen before
            // the scene changes.
            if (this.GUITextureBackButton.HitTest(touch.position))
            {
                if (!this.GUITextureBackButtonStillPressed)
                {
                    this.GUITextureBackButtonStillPressed = true;
                    this.StartCoroutine(this.BlinkGUITextureBackButton());
                }
            }
            else if (Input.touchCount == 1)
            {
                this.GUITextureBackButtonStillPressed = false;
            }
            if (this.GUITextureContinueButton.HitTest(touch.position))
            {
                if (!this.GUITextureContinueButtonStillPressed)
                {
                    this.GUITextureContinueButtonStillPressed = true;
                    this.StartCoroutine(this.BlinkGUITextureContinueButton());
                }
            }
            else if (Input.touchCount == 1)
            {
                this.GUITextureContinueButtonStillPressed = false;
            }
        }
        // With no finger down, every flag is cleared, so the next tap on any button acts again.
        if (Input.touchCount == 0)
        {
            this.GUITextureSoundButtonStillPressed = false;
            this.GUITextureEngineBuyButtonStillPressed = false;
            this.GUITextureSpringsBuyButtonStillPressed = false;
            this.GUITextureTiresBuyButtonStillPressed = false;
            this.GUITextureBackButtonStillPressed = false;
            this.GUITextureContinueButtonStillPressed = false;
        }

    }

    /// <summary>
    /// Any SoundOn value other than 1 takes the second branch and turns sound on, writing 1 back.
    /// </summary>
    public virtual void ChangeGUITextureSoundButton()
    {
        if (SoundOn == 1)
        {
            JukeBoxScript.Pause();
            this.GUITextureSoundButton.texture = this.SoundOffTexture;
            // The stored value is what Awake reads next time, so the choice survives leaving and
            // reopening the screen.
            PlayerPrefs.SetInt("SoundOn", 0);
            SoundOn = 0;
        }
        else
        {
            JukeBoxScript.Play();
            this.GUITextureSoundButton.texture = this.SoundOnTexture;
            PlayerPrefs.SetInt("SoundOn", 1);
            SoundOn = 1;
        }
    }

    /// <summary>
    /// Shows the pressed texture for 0.2 seconds, then carries out the purchase; level and coins
    /// are read after the wait, so they reflect any change made in the meantime.
    /// </summary>
    public virtual IEnumerator BlinkGUITextureEngineBuyButton()
    {
        this.GUITextureEngineBuyButton.texture = this.BuyButtonPressed;
        yield return new WaitForSeconds(0.2f);
        this.GUITextureEngineBuyButton.texture = this.BuyButtonNotPressed;
        int playerEngineLevel = PlayerPrefs.GetInt("PlayerEngineLevel", 1);
        // At the cap no coins are taken and only the notice changes.
        if (playerEngineLevel >= 10)
        {
            this.GUITextEngineUpgradeNotice.text = " Max engine level!";
        }
        else
        {
            // E.g. level 4 gives (4 + 1) × 1000 = 5000 coins for level 5.
            int CostOfLevelUpgrade = (playerEngineLevel + 1) * this.LevelCostMultiplierEngine;
            int PlayerCoins = PlayerPrefs.GetInt("PlayerCoins", 0);
            // Equal coins are enough: with 2000 coins the level-2 engine is bought and 0 remain.
            if (CostOfLevelUpgrade <= PlayerCoins)
            {
                int MoneyLeft = PlayerCoins - CostOfLevelUpgrade;
                // Coins are written before the new level, and both go to PlayerPrefs at once, so
                // the change persists without any other save step.
                PlayerPrefs.SetInt("PlayerCoins", MoneyLeft);
                int PlayerEngineLevel = PlayerPrefs.GetInt("PlayerEngineLevel", 1);
                int NewEngineLevel = PlayerEngineLevel + 1;
                if (NewEngineLevel == 11)
                {
                    NewEngineLevel = 10;
                    this.GUITextEngineUpgradeNotice.text = " Max engine level!";
                }
                else
                {
                    this.GUITextEngineUpgradeNotice.text = " Upgraded!";
                }
                PlayerPrefs.SetInt("PlayerEngineLevel", NewEngineLevel);
                // The level line and coin total are rebuilt from PlayerPrefs, so the labels match
                // the stored values, not local copies.
                this.CreateEngineText();
                this.GUITextCoinsValue.text = PlayerPrefs.GetInt("PlayerCoins", 0).ToString();
            }
            else
            {
                // A failed purchase changes nothing stored; only the notice text updates.
                this.GUITextEngineUpgradeNotice.text = " Not enough coins!";
            }
        }
    }

    /// <summary>
    /// Same flow as the engine purchase, using the springs keys and the 500 multiplier: level 9 →
    /// 10 costs 5000 coins.
    /// </summary>
    public virtual IEnumerator BlinkGUITextureSpringsBuyButton()
    {
        this.GUITextureSpringsBuyButton.texture = this.BuyButtonPressed;
        yield return new WaitForSeconds(0.2f);
        this.GUITextureSpringsBuyButton.texture = this.BuyButtonNotPressed;
        int playerSpringsLevel = PlayerPrefs.GetInt("PlayerSpringsLevel", 1);
        if (playerSpringsLevel >= 10)
        {
            this.GUITextSpringsUpgradeNotice.text = " Max springs level!";
        }
        else
        {
            int CostOfLevelUpgrade = (playerSpringsLevel + 1) * this.LevelCostMultiplierSprings;
            int PlayerCoins = PlayerPrefs.GetInt("PlayerCoins", 0);
            if (CostOfLevelUpgrade <= PlayerCoins)
            {
                int MoneyLeft = PlayerCoins - CostOfLevelUpgrade;
                PlayerPrefs.SetInt("PlayerCoins", MoneyLeft);
                int PlayerSpringsLevel = PlayerPrefs.GetInt("PlayerSpringsLevel", 1);
                int NewSpringsLevel = PlayerSpringsLevel + 1;
                if (NewSpringsLevel == 11)
                {
                    NewSpringsLevel = 10;
                    this.GUITextSpringsUpgradeNotice.text = " Max springs level!";
                }
                else
                {
                    this.GUITextSpringsUpgradeNotice.text = " Upgraded!";
                }
                PlayerPrefs.SetInt("PlayerSpringsLevel", NewSpringsLevel);
                this.CreateSpringsText();
                this.GUITextCoinsValue.text = PlayerPrefs.GetInt("PlayerCoins", 0).ToString();
            }
            else
            {
                this.GUITextSpringsUpgradeNotice.text = " Not enough coins!";
            }
        }
    }

    /// <summary>
    /// Same flow with the tires keys and the 750 multiplier: level 1 → 2 costs 1500 coins.
    /// </summary>
    public virtual IEnumerator BlinkGUITextureTiresBuyButton()
    {
        this.GUITextureTiresBuyButton.texture = this.BuyButtonPressed;
        yield return new WaitForSeconds(0.2f);
        this.GUITextureTiresBuyButton.texture = this.BuyButtonNotPressed;
        int playerTiresLevel = PlayerPrefs.GetInt("PlayerTiresLevel", 1);
        if (playerTiresLevel >= 10)
        {
            this.GUITextTiresUpgradeNotice.text = " Max tires level!";
        }
        else
        {
            int CostOfLevelUpgrade = (playerTiresLevel + 1) * this.LevelCostMultiplierTires;
            int PlayerCoins = PlayerPrefs.GetInt("PlayerCoins", 0);
            if (CostOfLevelUpgrade <= PlayerCoins)
            {
                int MoneyLeft = PlayerCoins - CostOfLevelUpgrade;
                PlayerPrefs.SetInt("PlayerCoins", MoneyLeft);
                int PlayerTiresLevel = PlayerPrefs.GetInt("PlayerTiresLevel", 1);
                int NewTiresLevel = PlayerTiresLevel + 1;
                if (NewTiresLevel == 11)
                {
                    NewTiresLevel = 10;
                    this.GUITextTiresUpgradeNotice.text = " Max tires level!";
                }
                else
                {
                    this.GUITextTiresUpgradeNotice.text = " Upgraded!";
                }
                PlayerPrefs.SetInt("PlayerTiresLevel", NewTiresLevel);
                this.CreateTiresText();
                this.GUITextCoinsValue.text = PlayerPrefs.GetInt("PlayerCoins", 0).ToString();
            }
            else
            {
                this.GUITextTiresUpgradeNotice.text = " Not enough coins!";
            }
        }
    }

    /// <summary>
    /// Holds the pressed texture for 0.2 seconds, then loads the "MenuMain" scene; restoring the
    /// texture first leaves the button unpressed if the scene change does not remove this object.
    /// </summary>
    public virtual IEnumerator BlinkGUITextureBackButton()
    {
        this.GUITextureBackButton.texture = this.BackButtonPressed;
        yield return new WaitForSeconds(0.2f);
        this.GUITextureBackButton.texture = this.BackButtonNotPressed;
        Application.LoadLevel("MenuMain");
    }

    /// <summary>
    /// Same blink as the back button, then loads the "SelectStage" scene.
    /// </summary>
    public virtual IEnumerator BlinkGUITextureContinueButton()
    {
        this.GUITextureContinueButton.texture = this.ContinueButtonPressed;
        yield return new WaitForSeconds(0.2f);
        this.GUITextureContinueButton.texture = this.ContinueButtonNotPressed;
        Application.LoadLevel("SelectStage");
    }

    /// <summary>
    /// Each size is multiplied by ScaleRatio and truncated to an int: 40 becomes 26, 30 becomes 19
    /// (19.5 cut down). Calling this twice would shrink the fonts again, so it must run once per
    /// screen load.
    /// </summary>
    public virtual void ScaleLayoutGUITextsForSmallScreen()
    {
        this.GUITextHeader.fontSize = (int)(this.GUITextHeader.fontSize * this.ScaleRatio);
        this.GUITextCoins.fontSize = (int)(this.GUITextCoins.fontSize * this.ScaleRatio);
        this.GUITextCoinsValue.fontSize = (int)(this.GUITextCoinsValue.fontSize * this.ScaleRatio);
        this.GUITextEngine.fontSize = (int)(this.GUITextEngine.fontSize * this.ScaleRatio);
        this.GUITextSprings.fontSize = (int)(this.GUITextSprings.fontSize * this.ScaleRatio);
        this.GUITextTires.fontSize = (int)(this.GUITextTires.fontSize * this.ScaleRatio);
        this.GUITextEngineText.fontSize = (int)(this.GUITextEngineText.fontSize * this.ScaleRatio);
        this.GUITextSpringsText.fontSize = (int)(this.GUITextSpringsText.fontSize * this.ScaleRatio);
        this.GUITextTiresText.fontSize = (int)(this.GUITextTiresText.fontSize * this.ScaleRatio);
        this.GUITextEngineUpgradeNotice.fontSize = (int)(this.GUITextEngineUpgradeNotice.fontSize * this.ScaleRatio);
        this.GUITextSpringsUpgradeNotice.fontSize = (int)(this.GUITextSpringsUpgradeNotice.fontSize * this.ScaleRatio);
        this.GUITextTiresUpgradeNotice.fontSize = (int)(this.GUITextTiresUpgradeNotice.fontSize * this.ScaleRatio);
    }

    /// <summary>
    /// pixelInset is a Rect struct, so each change is made on a copy and assigned back. Width and
    /// height shrink by ScaleRatio while x and y stay, so each button shrinks toward its inset's x,
    /// y corner, e.g. a 200×80 inset becomes 130×52.
    /// </summary>
    public virtual void ScaleLayoutGUITexturesForSmallScreen()
    {
        float SoundButtonWidth = this.GUITextureSoundButton.pixelInset.width * this.ScaleRatio;
        Rect SoundButtonWidthInset = this.GUITextureSoundButton.pixelInset;
        SoundButtonWidthInset.width = SoundButtonWidth;
        this.GUITextureSoundButton.pixelInset = SoundButtonWidthInset;
        // This second copy is taken after the new width was assigned, so the reduced width is kept
        // when the height is written.
        float SoundButtonHeight = this.GUITextureSoundButton.pixelInset.height * this.ScaleRatio;
        Rect SoundButtonHeightInset = this.GUITextureSoundButton.pixelInset;
        SoundButtonHeightInset.height = SoundButtonHeight;
        this.GUITextureSoundButton.pixelInset = SoundButtonHeightInset;
        float RateButtonWidth = this.GUITextureRateButton.pixelInset.width * this.ScaleRatio;
        Rect RateButtonWidthInset = this.GUITextureRateButton.pixelInset;
        RateButtonWidthInset.width = RateButtonWidth;
        this.GUITextureRateButton.pixelInset = RateButtonWidthInset;
        float RateButtonHeight = this.GUITextureRateButton.pixelInset.height * this.ScaleRatio;
        Rect RateButtonHeightInset = this.GUITextureRateButton.pixelInset;
        RateButtonHeightInset.height = RateButtonHeight;
        this.GUITextureRateButton.pixelInset = RateButtonHeightInset;
        float EngineBuyButtonWidth = this.GUITextureEngineBuyButton.pixelInset.width * this.ScaleRatio;
        Rect EngineBuyButtonWidthInset = this.GUITextureEngineBuyButton.pixelInset;
        EngineBuyButtonWidthInset.width = EngineBuyButtonWidth;
        this.GUITextureEngineBuyButton.pixelInset = EngineBuyButtonWidthInset;
        float EngineBuyButtonHeight = this.GUITextureEngineBuyButton.pixelInset.height * this.ScaleRatio;
        Rect EngineBuyButtonHeightInset = this.GUITextureEngineBuyButton.pixelInset;
        EngineBuyButtonHeightInset.height = EngineBuyButtonHeight;
        this.GUITextureEngineBuyButton.pixelInset = EngineBuyButtonHeightInset;
        float SpringsBuyButtonWidth = this.GUITextureSpringsBuyButton.pixelInset.width * this.ScaleRatio;
        Rect SpringsBuyButtonWidthInset = this.GUITextureSpringsBuyButton.pixelInset;
        SpringsBuyButtonWidthInset.width = SpringsBuyButtonWidth;
        this.GUITextureSpringsBuyButton.pixelInset = SpringsBuyButtonWidthInset;
        float SpringsBuyButtonHeight = this.GUITextureSpringsBuyButton.pixelInset.height * this.ScaleRatio;
        Rect SpringsBuyButtonHeightInset = this.GUITextureSpringsBuyButton.pixelInset;
        SpringsBuyButtonHeightInset.height = SpringsBuyButtonHeight;
        this.GUITextureSpringsBuyButton.pixelInset = SpringsBuyButtonHeightInset;
        float TiresBuyButtonWidth = this.GUITextureTiresBuyButton.pixelInset.width * this.ScaleRatio;
        Rect TiresBuyButtonWidthInset = this.GUITextureTiresBuyButton.pixelInset;
        TiresBuyButtonWidthInset.width = TiresBuyButtonWidth;
        this.GUITextureTiresBuyButton.pixelInset = TiresBuyButtonWidthInset;
        float TiresBuyButtonHeight = this.GUITextureTiresBuyButton.pixelInset.height * this.ScaleRatio;
        Rect TiresBuyButtonHeightInset = this.GUITextureTiresBuyButton.pixelInset;
        TiresBuyButtonHeightInset.height = TiresBuyButtonHeight;
        this.GUITextureTiresBuyButton.pixelInset = TiresBuyButtonHeightInset;
        float BackButtonWidth = this.GUITextureBackButton.pixelInset.width * this.ScaleRatio;
        Rect BackButtonWidthInset = this.GUITextureBackButton.pixelInset;
        BackButtonWidthInset.width = BackButtonWidth;
        this.GUITextureBackButton.pixelInset = BackButtonWidthInset;
        float BackButtonHeight = this.GUITextureBackButton.pixelInset.height * this.ScaleRatio;
        Rect BackButtonHeightInset = this.GUITextureBackButton.pixelInset;
        BackButtonHeightInset.height = BackButtonHeight;
        this.GUITextureBackButton.pixelInset = BackButtonHeightInset;
        float ContinueButtonWidth = this.GUITextureContinueButton.pixelInset.width * this.ScaleRatio;
        Rect ContinueButtonWidthInset = this.GUITextureContinueButton.pixelInset;
        ContinueButtonWidthInset.width = ContinueButtonWidth;
        this.GUITextureContinueButton.pixelInset = ContinueButtonWidthInset;
        float ContinueButtonHeight = this.GUITextureContinueButton.pixelInset.height * this.ScaleRatio;
        Rect ContinueButtonHeightInset = this.GUITextureContinueButton.pixelInset;
        ContinueButtonHeightInset.height = ContinueButtonHeight;
        this.GUITextureContinueButton.pixelInset = ContinueButtonHeightInset;
    }
}
