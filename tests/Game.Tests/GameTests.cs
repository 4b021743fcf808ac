/*
 * Checks the game's screens end to end on the stubbed engine. Each test loads a level built by the
 * Player's Scenes, calls controller methods as button clicks would, runs frames of 0.02 s and
 * asserts on the state, PlayerPrefs and the scene's objects. Load resets the shared statics before
 * every level so one test's prefs, time scale or quit flag do not carry into the next.
 * OpenSelection builds on Load to reach the character selection with chosen coins and unlocks.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The tests share the engine's static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds its level with the Player's Scenes and runs frames through the engine's loop.
/// </summary>
public class GameTests
{
    static GameManager Load(int level)
    {
        // Clears saved prefs, which are also the PlayerPrefs.txt file, and resets the time scale
        // and quit flag that earlier tests may have changed.
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1f;
        Engine.QuitRequested = false;
        Engine.SceneBuilder = Scenes.Build;
        // Destroys the last test's objects; Singleton's cached ones then compare equal to null and
        // are looked up again.
        Engine.LoadLevel(level);
        // One frame runs Awake and Start, so GameManager shows its starting panel before the test
        // acts.
        Frames(1);
        return Singleton<GameManager>.Instance;
    }

    static void Frames(int count)
    {
        for (int frame = 0; frame < count; frame++)
        {
            Engine.RunFrame(0.02f);
        }
    }

    static T Panel<T>(string name)
    {
        // Transform.Find sees hidden children too, so a panel's controller is reachable while the
        // panel is inactive.
        return GameObject.Find("Canvas").transform.Find(name).GetComponent<T>();
    }

    /// <summary>
    /// Level 0 with the coins and unlocks saved, then the main menu's Start.
    /// </summary>
    static CharacterSelectionController OpenSelection(int coins, params string[] unlocked)
    {
        Load(0);
        // No DataManager is in the scene, so the first Instance makes one on a new object; its
        // values live in PlayerPrefs anyway.
        Singleton<DataManager>.Instance.TotalCoin = coins;
        foreach (string key in unlocked)
        {
            Singleton<DataManager>.Instance.SetCharacter(key);
        }
        // Coins and unlocks are saved before the click, so the selection screen reads them as it
        // opens.
        Panel<MainMenuController>("MainMenu").OnStartBtnClick();
        return Panel<CharacterSelectionController>("CharacterSelection");
    }

    static State CurrentState
    {
        get { return Singleton<GameManager>.Instance.CurrentState; }
    }

    [Fact]
    public void StartShowsCharacterSelectionWithSavedCoins()
    {
        OpenSelection(25);

        Assert.Equal(State.CHARACTER_SELECTION, CurrentState);
        // GameObject.Find skips inactive objects, so null shows the menu was hidden.
        Assert.Null(GameObject.Find("MainMenu"));
        Assert.Equal("25", GameObject.Find("TotalCoin").GetComponent<Text>().text);
    }

    [Fact]
    public void SoundAndMusicButtonsMuteAndSwapIcons()
    {
        Load(0);
        MainMenuController menu = Panel<MainMenuController>("MainMenu");

        menu.OnSoundBtnClick();
        // Sound mutes sources 1 and 2 and shows sprite 1, and a second click undoes both. Music
        // does the same with source 0 and sprites 3 and 2.
        Assert.True(menu.Music_Sounds[1].mute && menu.Music_Sounds[2].mute && !menu.Music_Sounds[0].mute);
        Assert.Same(menu.SpritesOfMS[1], menu.SoundImageSource.sprite);
        menu.OnSoundBtnClick();
        Assert.False(menu.Music_Sounds[1].mute || menu.Music_Sounds[2].mute);
        Assert.Same(menu.SpritesOfMS[0], menu.SoundImageSource.sprite);

        menu.OnMusicBtnClick();
        Assert.True(menu.Music_Sounds[0].mute && !menu.Music_Sounds[1].mute);
        Assert.Same(menu.SpritesOfMS[3], menu.MusicImageSource.sprite);
        menu.OnMusicBtnClick();
        Assert.False(menu.Music_Sounds[0].mute);
        Assert.Same(menu.SpritesOfMS[2], menu.MusicImageSource.sprite);
    }

    [Fact]
    public void EscapeOpensQuitPanelWhoseNoReturnsAndYesQuits()
    {
        Load(0);
        // Held for one frame: GetKeyDown is true because the key was not held the frame before.
        Engine.HeldKeys.Add(KeyCode.Escape);
        Frames(1);
        Engine.HeldKeys.Clear();
        Assert.Equal(State.QUIT_PANEL, CurrentState);

        // Set to 0 so the check below shows that No puts the scale back to 1.
        Time.timeScale = 0f;
        Panel<QuitPanelController>("QuitPanel").OnNoBtnClick();
        Assert.Equal(State.MAIN_MENU, CurrentState);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Engine.QuitRequested);

        Panel<QuitPanelController>("QuitPanel").OnYesBtnClick();
        Assert.True(Engine.QuitRequested);
    }

    [Fact]
    public void EntryReadsSavedUnlocksAndExitHidesModels()
    {
        // The key "Character3" stands for item index 3, the fourth item.
        CharacterSelectionController selection = OpenSelection(0, "Character3");
        var items = selection.guiCharacterList;

        Assert.True(items[3].isunlock && items[3].SecondBuyButton.activeSelf && !items[3].firstBuyButton.activeSelf);
        Assert.True(items[0].charaterGameObject.activeSelf);
        // Item 4 is the mystery slot; neither its sprite nor its model shows while item 0 is
        // current.
        Assert.False(items[4].MystryNguiSprite.activeSelf || items[4].charaterGameObject.activeSelf);

        selection.SetItemData();
        Assert.True(items[3].isunlock);
        Assert.False(items[2].isunlock);

        selection.OnHomeBtnClick();
        Assert.Equal(State.MAIN_MENU, CurrentState);
        Assert.All(items, item => Assert.False(item.charaterGameObject.activeSelf));
    }

    [Fact]
    public void FixedSlotsStartBuyOrOpenSpinWheel()
    {
        CharacterSelectionController selection = OpenSelection(30);
        var items = selection.guiCharacterList;

        // With 30 coins, slot 3 buys item 2 at price 30: its key is saved and the coins drop to 0.
        selection.SelectCharacter3();
        Assert.True(Singleton<DataManager>.Instance.GetCharacter("Character2"));
        Assert.Equal("Purchase Success", items[2].textItemInfo.text);
        Assert.False(selection.freeCoinDialog.activeSelf);

        // Item 5 costs 35 and 0 coins are left, so the free-coin dialog opens and nothing is
        // saved.
        selection.SelectCharacter6();
        Assert.True(selection.freeCoinDialog.activeSelf);
        Assert.Equal("Not Enough Coins", items[5].textItemInfo.text);
        Assert.False(Singleton<DataManager>.Instance.GetCharacter("Character5"));

        Singleton<DataManager>.Instance.isSpinMenu = true;
        // With isSpinMenu set, slot 5 opens the spin wheel and clears the flag.
        selection.SelectCharacter5();
        Assert.Equal(State.SPIN_WHEEL, CurrentState);
        Assert.False(Singleton<DataManager>.Instance.isSpinMenu);

        // Item 2 is now owned, so slot 3 goes straight to gameplay.
        selection.SelectCharacter3();
        Assert.Equal(State.GAME_PLAY_MENU, CurrentState);
    }

    [Fact]
    public void BuyButtonBuysLockedItemsAndLoadsOwnedOnes()
    {
        CharacterSelectionController selection = OpenSelection(40);
        // Three clicks move from item 0 to item 3, priced 40, which matches the 40 coins.
        for (int click = 0; click < 3; click++)
        {
            selection.OnNextButtonClick();
        }

        // Buying stays on the selection screen, and 40 - 40 leaves 0 coins.
        selection.OnItemBuyButtonClick();
        Assert.Equal(0, Singleton<DataManager>.Instance.TotalCoin);
        Assert.Equal("0", selection.textTotalCoin.text);
        Assert.True(Singleton<DataManager>.Instance.GetCharacter("Character3"));
        Assert.Equal(State.CHARACTER_SELECTION, CurrentState);

        selection.OnNextButtonClick();
        selection.OnNextButtonClick();
        selection.OnItemBuyButtonClick();
        Assert.True(selection.freeCoinDialog.activeSelf);
        Assert.False(Singleton<DataManager>.Instance.GetCharacter("Character5"));

        selection.OnPreviousButtonClick();
        selection.OnPreviousButtonClick();
        // Back on the owned item 3, the button loads it: CarID is saved as index + 1 = 4, and
        // SelectedItem as 3.
        selection.OnItemBuyButtonClick();
        Assert.Equal(4, PlayerPrefs.GetInt("CarID"));
        Assert.Equal(3, Singleton<DataManager>.Instance.SelectedItem);
        Assert.Equal(State.LOADING, CurrentState);
    }

    [Fact]
    public void WhistleSpendsCoinsOrSaysNotEnough()
    {
        CharacterSelectionController selection = OpenSelection(10);

        // The whistle price is 10: 10 coins go to 0, and the second try finds too few.
        selection.OnWhistleBuyButtonClick();
        Assert.Equal(0, Singleton<DataManager>.Instance.TotalCoin);
        Assert.Equal("0", selection.textTotalCoin.text);

        selection.OnWhistleBuyButtonClick();
        Assert.Equal(0, Singleton<DataManager>.Instance.TotalCoin);
        Assert.Equal("Not Enough Coins", selection.whistleInfoText.text);
    }

    [Fact]
    public void NextAndPreviousSwapModelsAndStopAtTheEnds()
    {
        CharacterSelectionController selection = OpenSelection(0);
        var items = selection.guiCharacterList;

        selection.OnPreviousButtonClick();
        Assert.True(items[0].charaterGameObject.activeSelf);
        for (int click = 0; click < 4; click++)
        {
            selection.OnNextButtonClick();
        }
        Assert.False(items[3].charaterGameObject.activeSelf);
        Assert.True(items[4].MystryNguiSprite.activeSelf);
        Assert.False(items[4].charaterGameObject.activeSelf);

        // Leaving the mystery slot hides its sprite and shows item 5's model.
        selection.OnNextButtonClick();
        Assert.False(items[4].MystryNguiSprite.activeSelf);
        Assert.True(items[5].charaterGameObject.activeSelf);

        selection.OnNextButtonClick();
        // The second click comes at the last item, 6, and is ignored.
        selection.OnNextButtonClick();
        Assert.True(items[6].charaterGameObject.activeSelf);
        selection.OnPreviousButtonClick();
        Assert.False(items[6].charaterGameObject.activeSelf);
        Assert.True(items[5].charaterGameObject.activeSelf);
    }

    [Fact]
    public void WatchVideoHomeAndStatsSliders()
    {
        CharacterSelectionController selection = OpenSelection(0);
        // With 0 coins, slot 3 opens the free-coin dialog, which watching a video closes; Next
        // then moves from item 2 to item 3.
        selection.SelectCharacter3();
        selection.OnWatchVideoAdsBtnClick();
        Assert.False(selection.freeCoinDialog.activeSelf);

        selection.OnNextButtonClick();
        // The sliders are checked only after a frame; the test expects item 3's stats of 40, 60,
        // 20 and 30.
        Frames(1);
        var item = selection.guiCharacterList[3];
        Assert.Equal(new[] { item.demageValue, item.AccValue, item.fireRateValue, item.reloadValue },
            new[] { selection.demageProgressBar, selection.accuracyProgressBar, selection.fireRateProgressBar, selection.reloadeProgressBar }
                .Select(slider => slider.value));

        selection.OnHomeBtnClick();
        Assert.Equal(State.MAIN_MENU, CurrentState);
    }

    [Fact]
    public void LoadingLoadsLevelOneAfterScaledDelayAndSpawnsTheCar()
    {
        // Item 0 is free, so the buy button starts loading.
        OpenSelection(0).OnItemBuyButtonClick();
        Frames(1);
        // With time scale 0, each frame adds no time, so these 200 frames do not bring the load
        // nearer.
        Time.timeScale = 0f;
        Frames(200);
        Time.timeScale = 1f;
        // Counting the first frame, 2.42 s of scaled time have passed here and 2.54 s after the
        // next six frames; the test expects the load to fall between them.
        Frames(120);
        Assert.Equal(0, Application.loadedLevel);
        Frames(6);
        Assert.Equal(1, Application.loadedLevel);
        // Level 1's objects wake in this frame, and the car is spawned at CarSpawn.
        Frames(1);
        Assert.Equal(GameObject.Find("CarSpawn").transform.position, GameObject.Find("Car1(Clone)").transform.position);

        // The test expects CarID 0 to spawn Car1 and CarID 7 to spawn Car7; PlayerPrefs outlives
        // each reload.
        foreach ((int carId, string car) in new[] { (0, "Car1(Clone)"), (7, "Car7(Clone)") })
        {
            PlayerPrefs.SetInt("CarID", carId);
            Engine.LoadLevel(1);
            Frames(1);
            Assert.NotNull(GameObject.Find(car));
        }
    }

    [Fact]
    public void HudPausesAndResumePanelUnpauses()
    {
        Load(1);
        Panel<HudController>("Hud").OnPauseBtnClick();
        Assert.Equal(State.RESUME_PANEL, CurrentState);
        Assert.Equal(0f, Time.timeScale);
        Panel<ResumePanelController>("ResumePanel").OnResumeBtnClick();
        Assert.Equal(State.GAME_PLAY_MENU, CurrentState);
        Assert.Equal(1f, Time.timeScale);

        // Escape during gameplay pauses just as the pause button does.
        Engine.HeldKeys.Add(KeyCode.Escape);
        Frames(1);
        Engine.HeldKeys.Clear();
        Assert.Equal(State.RESUME_PANEL, CurrentState);
        Assert.Equal(0f, Time.timeScale);
        Panel<ResumePanelController>("ResumePanel").OnReStartBtnClick();
        Assert.Equal(State.GAME_PLAY_MENU, CurrentState);
        Assert.Equal(1f, Time.timeScale);

        Panel<HudController>("Hud").OnPauseBtnClick();
        Panel<ResumePanelController>("ResumePanel").OnHomeBtnClick();
        Assert.Equal(State.MAIN_MENU, CurrentState);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void GameCompleteAndShopButtonsChangeState()
    {
        Load(0);
        // These two panels are never hidden, so their buttons work from any state.
        Panel<GameCompleteController>("GameComplete").OnPlayAgainBtnClick();
        Assert.Equal(State.GAME_PLAY_MENU, CurrentState);
        Panel<GameCompleteController>("GameComplete").OnMainMenuBtnClick();
        Assert.Equal(State.MAIN_MENU, CurrentState);
        Singleton<GameManager>.Instance.ChangeState(State.GAME_PLAY_MENU);
        Panel<ShopController>("Shop").OnHomeBtnClick();
        Assert.Equal(State.MAIN_MENU, CurrentState);
    }

    [Fact]
    public void ModelsTurn36DegreesASecond()
    {
        Transform model = OpenSelection(0).guiCharacterList[0].charaterGameObject.transform;
        // One frame runs first, so the model's CarsRotation has woken before the start angle is
        // read.
        Frames(1);
        float start = model.rotation.eulerAngles.y;
        Frames(50);
        // 50 frames of 0.02 s make 1 s, which gives 36 degrees to three decimals.
        Assert.Equal(36.0, model.rotation.eulerAngles.y - start, 3);
    }

    [Fact]
    public void TextFlickerBlinksThenClears()
    {
        CharacterSelectionController selection = OpenSelection(0);
        // Wakes the TextFlicker on the item text before the blinking starts.
        Frames(1);
        selection.SelectCharacter3();
        Text info = selection.guiCharacterList[2].textItemInfo;
        bool blinkedOff = false;
        // 95 frames are 1.9 s, inside the 2 s blink, so the message is still set. Meanwhile
        // (int)(timeLeft * 4) is odd for a quarter second at a time (1.3 s gives 5), and the text
        // is off then.
        for (int frame = 0; frame < 95; frame++)
        {
            Frames(1);
            blinkedOff |= !info.enabled;
        }
        Assert.True(blinkedOff);
        Assert.Equal("Not Enough Coins", info.text);

        // 105 frames in all pass the 2 s mark, so the text is cleared and enabled again.
        Frames(10);
        Assert.Equal(string.Empty, info.text);
        Assert.True(info.enabled);
    }
}
