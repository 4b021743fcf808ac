/*
 * Builds a level's objects for the host's SceneBuilder: a Canvas holding every UI panel, a
 * GameManager given the panels in State order, and, for level 1, a Level object with the car
 * prefabs and a spawn point. Every panel listed for GameManager starts hidden, and GameManager's
 * Start, run at the first frame, shows the one for its starting state. Components added here wake
 * only at the next frame, so the fields set on them below are in place before their Awake and
 * Start run.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each level as its scene file would: the same UI in both, and in level 1 the level's cars.
/// </summary>
public static class Scenes
{
    public static void Build(int level)
    {
        GameObject canvas = new GameObject("Canvas");
        // The order must match State, MAIN_MENU through SPIN_WHEEL, because GameManager indexes
        // this array by state number; SpinWheel carries no controller.
        GameObject[] panels =
        {
            MainMenu(canvas), CharacterSelection(canvas), Panel<LoadingController>("Loading", canvas),
            Panel<HudController>("Hud", canvas), Panel<ResumePanelController>("ResumePanel", canvas),
            Panel<QuitPanelController>("QuitPanel", canvas), Child("SpinWheel", canvas)
        };
        // These are not in the panel array, so GameManager never hides them and they stay active
        // in every state.
        Panel<GameCompleteController>("GameComplete", canvas);
        Panel<ShopController>("Shop", canvas);
        foreach (GameObject panel in panels)
        {
            panel.SetActive(false);
        }

        GameManager gameManager = new GameObject("GameManager").AddComponent<GameManager>();
        // Level 0 opens on the main menu, and any other level opens on the gameplay HUD.
        gameManager.CurrentState = level == 0 ? State.MAIN_MENU : State.GAME_PLAY_MENU;
        gameManager.Panels = panels;

        if (level == 1)
        {
            GameObject levelObject = new GameObject("Level");
            LevelLoader levelLoader = levelObject.AddComponent<LevelLoader>();
            // Index 0 holds Car1 and index 6 holds Car7.
            levelLoader.Cars = new GameObject[7];
            for (int n = 1; n <= 7; n++)
            {
                // A prefab, not a live object of the scene.
                levelLoader.Cars[n - 1] = new GameObject("Car" + n);
                // Kept inactive so GameObject.Find never returns the prefab; only its "(Clone)"
                // copies are found.
                levelLoader.Cars[n - 1].SetActive(false);
            }
            // The spawned car takes this position, as the loading test checks.
            Child("CarSpawn", levelObject).AddComponent<CarLoader>().transform.position = new Vector3(0, 0.5f, 10);
        }
    }

    static GameObject MainMenu(GameObject canvas)
    {
        MainMenuController mainMenu = Child("MainMenu", canvas).AddComponent<MainMenuController>();
        mainMenu.PlayButtonState = State.CHARACTER_SELECTION;
        GameObject audio = new GameObject("Audio");
        // All three sit on one Audio object outside the canvas; the tests expect index 0 to be the
        // music and indexes 1 and 2 the sounds.
        mainMenu.Music_Sounds = new[] { audio.AddComponent<AudioSource>(), audio.AddComponent<AudioSource>(), audio.AddComponent<AudioSource>() };
        // There are two per toggle, on then off: sound uses 0 and 1, music uses 2 and 3, so the
        // icons start on 0 and 2.
        mainMenu.SpritesOfMS = new[]
        {
            new Sprite { name = "SoundOn" }, new Sprite { name = "SoundOff" }, new Sprite { name = "MusicOn" }, new Sprite { name = "MusicOff" }
        };
        mainMenu.SoundImageSource = Child("SoundIcon", mainMenu.gameObject).AddComponent<Image>();
        mainMenu.SoundImageSource.sprite = mainMenu.SpritesOfMS[0];
        mainMenu.MusicImageSource = Child("MusicIcon", mainMenu.gameObject).AddComponent<Image>();
        mainMenu.MusicImageSource.sprite = mainMenu.SpritesOfMS[2];
        return mainMenu.gameObject;
    }

    static GameObject CharacterSelection(GameObject canvas)
    {
        CharacterSelectionController selection = Child("CharacterSelection", canvas).AddComponent<CharacterSelectionController>();
        GameObject panel = selection.gameObject;
        // Starts on the button layout, the only screen that gets the items below.
        selection.screenName = ScreenName.BUTTON_SCREEN;
        selection.panelButtonScreen = Child("ButtonScreen", panel);
        selection.panelSliderScreen = Child("SliderScreen", panel);
        selection.panelOneScreen = Child("OneScreen", panel);
        selection.textTotalCoin = Label("TotalCoin", panel);
        selection.whistleInfoText = Label("WhistleInfo", panel);
        // TextFlicker reads the Text on its own object, which Label has just added.
        selection.whistleInfoText.gameObject.AddComponent<TextFlicker>();
        selection.whistlePrice = 10;
        selection.freeCoinDialog = Child("FreeCoinDialog", panel);
        selection.freeCoinDialog.SetActive(false);
        selection.isProgressBar = true;
        selection.demageProgressBar = Child("Damage", panel).AddComponent<Slider>();
        selection.accuracyProgressBar = Child("Accuracy", panel).AddComponent<Slider>();
        selection.fireRateProgressBar = Child("FireRate", panel).AddComponent<Slider>();
        selection.reloadeProgressBar = Child("Reload", panel).AddComponent<Slider>();

        GameObject screen = selection.panelButtonScreen;
        // Price per item, with index 0 being Character 1, the only free one. Stats grow with n:
        // for n = 4 they are damage 40, accuracy 60, fire rate 20 and reload 30.
        int[] prices = { 0, 0, 30, 40, 0, 35, 50 };
        for (int n = 1; n <= 7; n++)
        {
            CharacterSelectionController.GUICharacter item = new CharacterSelectionController.GUICharacter
            {
                CharacterName = "Character " + n, characterPrice = prices[n - 1], isFree = n == 1,
                charaterGameObject = Child("Model" + n, screen), firstBuyButton = Child("Buy" + n, screen),
                SecondBuyButton = Child("Use" + n, screen), isSecodBuyButton = true,
                textItemName = Label("Name" + n, screen), textItemPrice = Label("Price" + n, screen),
                textItemInfo = Label("Info" + n, screen), isDisplayName = true, isDisplayPrice = true, isItemInfo = true,
                demageValue = 10 * n, AccValue = 100 - 10 * n, fireRateValue = 5 * n, reloadValue = 50 - 5 * n
            };
            item.charaterGameObject.AddComponent<CarsRotation>();
            item.textItemInfo.gameObject.AddComponent<TextFlicker>();
            selection.guiCharacterList.Add(item);
        }
        // Item 1 gets a review slot and item 4 a mystery slot; the tests expect the mystery sprite
        // to show in place of item 4's model while it is current.
        selection.guiCharacterList[1].isplaceReview = true;
        selection.guiCharacterList[1].ReviewSprite = Child("Review2", screen);
        selection.guiCharacterList[4].isMystricDisableItem = true;
        selection.guiCharacterList[4].MystryNguiSprite = Child("Mystery5", screen);
        return panel;
    }

    /// <summary>
    /// A panel carrying its controller.
    /// </summary>
    static GameObject Panel<T>(string name, GameObject canvas) where T : Component
    {
        GameObject panel = Child(name, canvas);
        panel.AddComponent<T>();
        return panel;
    }

    static GameObject Child(string name, GameObject parent)
    {
        GameObject child = new GameObject(name);
        // Parenting ties activeInHierarchy to the parent, so hiding a panel hides everything built
        // under it.
        child.transform.parent = parent.transform;
        return child;
    }

    static Text Label(string name, GameObject parent)
    {
        return Child(name, parent).AddComponent<Text>();
    }
}
