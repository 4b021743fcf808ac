/*
 * Runs a character pick-and-buy screen over a serialized list of GUICharacter entries, each
 * holding its scene objects, display flags, price and stat values. Init copies DataManager's
 * SelectedItem, resets it to 0 and calls SetAllItemData, which reads each entry's unlock state
 * from DataManager under the key "Character" plus its list index and then sets selection, mystery
 * sprite, review sprite, buy buttons, name, price and info text. BuyItem either selects an owned
 * entry, storing SelectedItem and the PlayerPrefs CarID before switching to LOADING, or charges
 * characterPrice from TotalCoin and saves the unlock. Next and Previous move
 * currentCharacterNumber and swap the visible object on the button screen. Update copies the
 * current entry's four stats into the sliders every frame while isProgressBar is set.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The character selection screen and shop: coins, locked, mystery and review items, stats.
/// </summary>


public class CharacterSelectionController : MonoBehaviour
{

    /// <summary>
    /// BUTTON_SCREEN shows only the selected entry's object; the other values leave objects alone
    /// and let SetAllItemData hand mystery entries to SetMystryItemForCharacter. SelectScreen also
    /// uses this to pick the panel.
    /// </summary>
    public ScreenName screenName;
    /// <summary>
    /// Index that the last Next or Previous step left; SetValueForButtonScreen hides that entry
    /// before showing the new one.
    /// </summary>
    private int PreviousCharacterNumber;

    public List<string> strings = new List<string>();

    /// <summary>
    /// A position in this list is the character number used everywhere: DataManager keys
    /// "Character" plus index, CarID as index plus one, and the slider values. The 4 is only the
    /// starting capacity, not a limit.
    /// </summary>
    public List<GUICharacter> guiCharacterList = new List<GUICharacter>(4);

    [System.Serializable]
    public class GUICharacter
    {
        public string CharacterName;

        /// <summary>
        /// Shown or hidden by most methods here, nearly always without a null check, so every entry
        /// needs it assigned.
        /// </summary>
        public GameObject charaterGameObject;

        /// <summary>
        /// When isSecodBuyButton is set, this button shows while the entry is locked and
        /// SecondBuyButton shows once it is unlocked or free.
        /// </summary>
        public GameObject firstBuyButton;

        public GameObject SecondBuyButton;

        public Material[] defaultCharaterMaterial = new Material[]{};

        public Texture2D[] DefaultTexture = new Texture2D[]{};

        public bool infoStatusBox = true;

        public bool nameBox = true;

        public bool purchaseBox = true;

        public bool reviewBox = true;

        public bool mystryBox = true;

        /// <summary>
        /// Coins taken by PurchaseNow, which succeeds when TotalCoin is equal or higher; also
        /// written to textItemPrice when isDisplayPrice is set.
        /// </summary>
        public int characterPrice;

        public int bulletPrice;

        public bool isSecodBuyButton;

        /// <summary>
        /// Free entries skip the DataManager unlock lookup and count as owned wherever isunlock is
        /// tested alongside isFree.
        /// </summary>
        public bool isFree;

        public bool isMystric;

        /// <summary>
        /// While such an entry is locked, MystryNguiSprite is shown in place of charaterGameObject,
        /// so that sprite must be assigned.
        /// </summary>
        public bool isMystricDisableItem;

        /// <summary>
        /// Overwritten from DataManager for non-free entries on every SetAllItemData or SetItemData
        /// pass, and set true by the purchase methods.
        /// </summary>
        public bool isunlock;


        public bool isBuyBullet;

        public bool isProgressBars;

        public bool isSliderMenu;

        public bool isSliderAdvanveMenu;
        public bool isButtonSlideMenu;
        public bool isDisplayName;
        public bool isDisplayPrice;

        public Texture2D MystryTexture;

        public GameObject MystryNguiSprite;


        /// <summary>
        /// This and the next three values go into the four sliders each frame; a Slider clamps a
        /// value to its own min and max.
        /// </summary>
        public float demageValue;

        public float AccValue;

        public float fireRateValue;

        public float reloadValue;

        public Vector3 characterRotation;

        /// <summary>
        /// Review entries show ReviewSprite only while they are locked and not free.
        /// </summary>
        public bool isplaceReview;

        public GameObject ReviewSprite;

        public string reviewPlaceId;


        public Text textItemName;

        public Text textItemPrice;


        public bool isFoldmenu;

        public bool isItemInfo;

        public Text textItemInfo;

        /// <summary>
        /// True only for the entry whose index equals DataManager's SelectedItem during the last
        /// SetAllItemData pass.
        /// </summary>
        public bool isItemSelected;



    }

    /// <summary>
    /// The current character number.
    /// </summary>
    private int currentCharacterNumber = 1;


    /// <summary>
    /// These four sliders are written every frame while isProgressBar is set, so all of them must
    /// then be assigned.
    /// </summary>
    public Slider accuracyProgressBar;
    public Slider demageProgressBar;
    public Slider fireRateProgressBar;
    public Slider reloadeProgressBar;

    /// <summary>
    /// Shows the bullet price.
    /// </summary>
    public Text buyBulletPrice;

    /// <summary>
    /// Shows the character price.
    /// </summary>
    public Text labelCharacterPrice;

    /// <summary>
    /// Shows the total coins.
    /// </summary>
    public Text textTotalCoin;

    /// <summary>
    /// Needs a TextFlicker component; OnWhistleBuyButtonClick makes it blink on a short balance.
    /// </summary>
    public Text whistleInfoText;
    /// <summary>
    /// Shows the total whistles.
    /// </summary>
    public Text textTotalWhistle;

    /// <summary>
    /// Shows the character name on the slider screen.
    /// </summary>
    public Text characterName;

    /// <summary>
    /// The whistle's price in coins.
    /// </summary>
    public int whistlePrice;

    /// <summary>
    /// Whether the four stats sliders show the current item's values.
    /// </summary>
    public bool isProgressBar;

    /// <summary>
    /// Loop index shared by SetItemData and SetAllItemData; neither resets it on entry, both set it
    /// back to 0 at the end, so each pass starts at entry 0 only if the previous one finished.
    /// </summary>
    private int CurrentItemData;

    /// <summary>
    /// Each panel may be left unassigned; ActivatePanel skips null ones.
    /// </summary>
    public GameObject panelSliderScreen;
    public GameObject panelOneScreen;
    public GameObject panelButtonScreen;
    /// <summary>
    /// Opened when a purchase lacks coins and closed by OnWatchVideoAdsBtnClick.
    /// </summary>
    public GameObject freeCoinDialog;

    void Start()
    {
    }


    /// <summary>
    /// Has to run before the screen is used, because it sets the counter and builds every entry's
    /// state.
    /// </summary>
    public void Init()
    {
        currentCharacterNumber = 0;
        // Taken from DataManager before it is reset on the next lines.
        currentCharacterNumber = Singleton<DataManager>.Instance.SelectedItem;

        CurrentItemData = 0;
        // With SelectedItem now 0, SetAllItemData marks entry 0 as selected and sets
        // currentCharacterNumber back to 0 whenever the list has entries.
        Singleton<DataManager>.Instance.SelectedItem = 0;
        SetAllItemData();
    }


    /// <summary>
    /// Hides every entry's object, logging any missing one before its SetActive call.
    /// </summary>
    public void Exit()
    {
        HideCharacter();
    }


    void Update()
    {       
        // Runs every frame, so the sliders follow index changes from Next, Previous or a direct
        // selection.
        SetProgressBarValue();
    }

    public void OnBonusButtonClick()
    {
        // Cleared before the state switch; SelectCharacter5 also comes here for a locked entry.
        Singleton<DataManager>.Instance.isSpinMenu = false;
        Singleton<GameManager>.Instance.ChangeState(State.SPIN_WHEEL);
    }

    /// <summary>
    /// Index 2 stores SelectedItem 2 and CarID 3, which CarLoader turns back into Cars[2] in the
    /// loaded level.
    /// </summary>
    public void OnGunSelectedButton(int selectedCharacterNumber)
    {
        Singleton<DataManager>.Instance.SelectedItem = selectedCharacterNumber;
        PlayerPrefs.SetInt("CarID", selectedCharacterNumber + 1);
        Singleton<GameManager>.Instance.ChangeState(State.LOADING);
        Debug.Log("Hello button is Pressed" + currentCharacterNumber);
    }

    /// <summary>
    /// Starts the game.
    /// </summary>
    public void StartGame()
    {
        // Unlike OnGunSelectedButton, this changes state without writing SelectedItem or CarID.
        Singleton<GameManager>.Instance.ChangeState(State.GAME_PLAY_MENU);
    }

    public void buyBulletButtonClick()
    {
        // Both buy buttons share BuyItem, so either one selects an owned entry or charges for a
        // locked one.
        BuyItem();
    }

    public void OnItemBuyButtonClick()
    {
        BuyItem();
    }

    public void OnBackButtonClick()
    {
    }

    public void OnHomeBtnClick()
    {
        Singleton<GameManager>.Instance.ChangeState(State.MAIN_MENU);
    }

    /// <summary>
    /// With 50 coins and a price of 20 the balance becomes 30; an equal balance is also enough.
    /// </summary>
    public void OnWhistleBuyButtonClick()
    {
        if (whistlePrice <= Singleton<DataManager>.Instance.TotalCoin)
        {
            Singleton<DataManager>.Instance.TotalCoin = Singleton<DataManager>.Instance.TotalCoin - whistlePrice;
            Debug.Log("Whistle Price" + whistlePrice);
            if (textTotalCoin != null)
            {
                textTotalCoin.text = Singleton<DataManager>.Instance.TotalCoin.ToString();
            }

            if (textTotalWhistle != null)
            {
            }
        }
        else
        {
            // Leaves TotalCoin unchanged and blinks the message.
            whistleInfoText.GetComponent<TextFlicker>().StartBlinking("Not Enough Coins");
        }
    }

    public void OnWatchVideoAdsBtnClick()
    {
        // Only hides the dialog.
        freeCoinDialog.SetActive(false);
    }

    void HideCharacter()
    {
        if (guiCharacterList.Count > 0)
        {
            for (int index = 0; index < guiCharacterList.Count; index++)
            {
                // Logs the missing index, but the SetActive call below still runs and throws on
                // that entry.
                if (guiCharacterList[index].charaterGameObject == null)
                {
                    Debug.LogError("Please Add Character at Index :   " + index);
                }
                guiCharacterList[index].charaterGameObject.SetActive(false);
            }
        }
    }


    /// <summary>
    /// Makes every entry's object visible, the counterpart of HideCharacter.
    /// </summary>
    void ShowCharacter()
    {
        if (guiCharacterList.Count > 0)
        {
            for (int index = 0; index < guiCharacterList.Count; index++)
            {
                if (guiCharacterList[index].charaterGameObject == null)
                {
                    Debug.LogError("Please Add Character at Index :   " + index);
                }

                guiCharacterList[index].charaterGameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Changes only mystery entries; others keep whatever visibility they had.
    /// </summary>
    public void SetDirectMystryCharacter(int num)
    {
        if (guiCharacterList[num].isMystricDisableItem)
        {
            // Owned mystery entries show their model and hide the sprite.
            if (guiCharacterList[num].isunlock || guiCharacterList[num].isFree)
            {
                guiCharacterList[num].MystryNguiSprite.SetActive(false);
                guiCharacterList[num].charaterGameObject.SetActive(true);
                return;
            }
        }

        // Reached only when isunlock and isFree are both false, so the inner test always passes
        // for a mystery entry.
        if (guiCharacterList[num].isMystricDisableItem)
        {
            if (!guiCharacterList[num].isunlock || !guiCharacterList[num].isFree)
            {
                guiCharacterList[num].MystryNguiSprite.SetActive(true);
                guiCharacterList[num].charaterGameObject.SetActive(false);
                Debug.Log("mystry Disable ");
                return;
            }
        }
    }

    /// <summary>
    /// Buys the item.
    /// </summary>
    private void BuyItem()
    {
        // Works on currentCharacterNumber, so a selection or navigation call must have set it
        // first.
        if (guiCharacterList[currentCharacterNumber].isFree || guiCharacterList[currentCharacterNumber].isunlock)
        {
            OnGunSelectedButton(currentCharacterNumber);
            Debug.Log("Selected Gun Is ------------>" + Singleton<DataManager>.Instance.SelectedItem);
        }
        else
        {
            PurchaseNow();
        }
    }

    /// <summary>
    /// A price of 40 with 40 coins leaves 0 and unlocks; with 39 coins nothing is taken and
    /// freeCoinDialog opens.
    /// </summary>
    void PurchaseNow()
    {
        // An equal balance is enough, as for the whistle.
        if (guiCharacterList[currentCharacterNumber].characterPrice <= Singleton<DataManager>.Instance.TotalCoin)
        {
            Singleton<DataManager>.Instance.TotalCoin = Singleton<DataManager>.Instance.TotalCoin - guiCharacterList[currentCharacterNumber].characterPrice;
            if (textTotalCoin != null)
            {
                textTotalCoin.text = Singleton<DataManager>.Instance.TotalCoin.ToString();
            }
            PurchaseSucess();
        }
        else
        {
            freeCoinDialog.SetActive(true);
        }
    }

    /// <summary>
    /// Saves the unlock under "Character" plus the current index, which SetAllItemData reads back
    /// on its next pass.
    /// </summary>
    public void PurchaseSucess()
    {
        Debug.Log("Buy Character " + guiCharacterList[currentCharacterNumber].CharacterName);
        Singleton<DataManager>.Instance.SetCharacter("Character" + currentCharacterNumber);
        guiCharacterList[currentCharacterNumber].isunlock = true;
        // An entry marked isplaceReview needs ReviewSprite assigned here, since no null check
        // guards it.
        if (guiCharacterList[currentCharacterNumber].isplaceReview)
            guiCharacterList[currentCharacterNumber].ReviewSprite.SetActive(false);
    }

    public void SetValueForCharacter()
    {
        // Only indexes 1 to 6 refresh the sliders; 0 and higher indexes do nothing here.
        switch (currentCharacterNumber)
        {
            case 1:
                SetProgressBarValue();
                break;
            case 2:
                SetProgressBarValue();
                break;
            case 3:
                SetProgressBarValue();
                break;
            case 4:
                SetProgressBarValue();
                break;
            case 5:
                SetProgressBarValue();
                break;
            case 6:
                SetProgressBarValue();
                break;
        }
    }

    /// <summary>
    /// Refreshes only isunlock; the counter still advances past free entries, so each key stays
    /// matched to its list index.
    /// </summary>
    public void SetItemData()
    {
        foreach (GUICharacter guiCharacter in guiCharacterList)
        {
            if (!guiCharacter.isFree)
            {
                Debug.Log("DataManager.Instance.GetCharacter" + Singleton<DataManager>.Instance.GetCharacter("Character" + CurrentItemData));
                guiCharacter.isunlock = Singleton<DataManager>.Instance.GetCharacter("Character" + CurrentItemData);
            }
            CurrentItemData++;
        }
        CurrentItemData = 0;
    }


    void SetMystryItem()
    {
    }

    void SetProgressBarValue()
    {
        // Needs currentCharacterNumber to be a valid list index whenever isProgressBar is set.
        if (isProgressBar)
        {
            demageProgressBar.value = guiCharacterList[currentCharacterNumber].demageValue;
            accuracyProgressBar.value = guiCharacterList[currentCharacterNumber].AccValue;
            fireRateProgressBar.value = guiCharacterList[currentCharacterNumber].fireRateValue;
            reloadeProgressBar.value = guiCharacterList[currentCharacterNumber].reloadValue;
        }
    }

    /// <summary>
    /// A new entry gets the next index, so it reads the saved key for that number.
    /// </summary>
    void AddNew()
    {
        guiCharacterList.Add(new GUICharacter());
    }

    void Remove(int index)
    {
        // Later entries move down by one, so each of them is then paired with a different
        // "Character" key.
        guiCharacterList.RemoveAt(index);
    }

    /// <summary>
    /// Fixes the index even for a locked entry, so a later BuyItem acts on entry 0; with an index
    /// at or beyond Count the List indexer throws.
    /// </summary>
    public void SelectCharacter1()
    {
        currentCharacterNumber = 0;
        if (guiCharacterList[currentCharacterNumber].isFree || guiCharacterList[currentCharacterNumber].isunlock)
        {
            StartGame();
        }
        else
        {
        }
    }

    /// <summary>
    /// A locked entry only keeps the new index; neither branch does anything else.
    /// </summary>
    public void SelectCharacter2()
    {
        currentCharacterNumber = 1;
        if (guiCharacterList[currentCharacterNumber].isFree || guiCharacterList[currentCharacterNumber].isunlock)
        {
            StartGame();
        }
        else if (guiCharacterList[currentCharacterNumber].isplaceReview)
        {
        }
    }

    /// <summary>
    /// Unlocking needs a balance of at least 30, a fixed number not read from characterPrice.
    /// </summary>
    public void SelectCharacter3()
    {
        currentCharacterNumber = 2;
        if (guiCharacterList[currentCharacterNumber].isFree || guiCharacterList[currentCharacterNumber].isunlock)
        {
            StartGame();
        }
        else if (Singleton<DataManager>.Instance.TotalCoin >= 30)
        {
            PurchaseSuccess3();
        }
        else
        {
            freeCoinDialog.SetActive(true);
            // The entry needs textItemInfo with a TextFlicker component here.
            guiCharacterList[currentCharacterNumber]
                .textItemInfo.GetComponent<TextFlicker>()
                .StartBlinking("Not Enough Coins");
        }
    }

    /// <summary>
    /// Index 3; a locked entry only keeps the new index.
    /// </summary>
    public void SelectCharacter4()
    {
        currentCharacterNumber = 3;
        if (guiCharacterList[currentCharacterNumber].isFree || guiCharacterList[currentCharacterNumber].isunlock)
        {
            StartGame();
        }
        else
        {
        }
    }

    /// <summary>
    /// A locked entry sends the player to the spin wheel rather than to a purchase.
    /// </summary>
    public void SelectCharacter5()
    {
        currentCharacterNumber = 4;
        if (guiCharacterList[currentCharacterNumber].isFree || guiCharacterList[currentCharacterNumber].isunlock)
        {
            StartGame();
        }
        else
        {
            OnBonusButtonClick();
        }
    }

    /// <summary>
    /// The threshold here is a fixed 35 coins, and success goes to PurchaseSuccess6.
    /// </summary>
    public void SelectCharacter6()
    {
        currentCharacterNumber = 5;
        if (guiCharacterList[currentCharacterNumber].isFree || guiCharacterList[currentCharacterNumber].isunlock)
        {
            StartGame();
        }
        else if (Singleton<DataManager>.Instance.TotalCoin >= 35)
        {
            PurchaseSuccess6();
        }
        else
        {
            freeCoinDialog.SetActive(true);
            guiCharacterList[currentCharacterNumber]
                .textItemInfo.GetComponent<TextFlicker>()
                .StartBlinking("Not Enough Coins");
        }
    }

    /// <summary>
    /// Index 6 needs at least seven entries in the list.
    /// </summary>
    public void SelectCharacter7()
    {
        currentCharacterNumber = 6;
        if (guiCharacterList[currentCharacterNumber].isFree || guiCharacterList[currentCharacterNumber].isunlock)
        {
            StartGame();
        }
        else
        {
        }
    }

    /// <summary>
    /// The index 2 and the key "Character2" follow the "Character" plus index scheme, so
    /// SetAllItemData later reads this entry as unlocked.
    /// </summary>
    public void PurchaseSuccess3()
    {
        Singleton<DataManager>.Instance.SetCharacter("Character2");
        guiCharacterList[2].isunlock = true;
        guiCharacterList[2].firstBuyButton.SetActive(false);
        guiCharacterList[2].SecondBuyButton.SetActive(true);
        guiCharacterList[2].textItemInfo.GetComponent<TextFlicker>().StartBlinking("Purchase Success");
        Debug.Log("2 Number Character unlock ");
    }

    /// <summary>
    /// Same steps as PurchaseSuccess3, for index 5 and key "Character5".
    /// </summary>
    void PurchaseSuccess6()
    {
        Singleton<DataManager>.Instance.SetCharacter("Character5");
        guiCharacterList[5].isunlock = true;
        guiCharacterList[5].firstBuyButton.SetActive(false);
        guiCharacterList[5].SecondBuyButton.SetActive(true);
        guiCharacterList[5].textItemInfo.GetComponent<TextFlicker>().StartBlinking("Purchase Success");
        Debug.Log("5 Number Character Purchase ");
    }

    /// <summary>
    /// Main rebuild pass; reads saved unlocks first, since the selection, review, button and
    /// mystery steps below all test isunlock.
    /// </summary>
    public void SetAllItemData()
    {
        if (textTotalCoin != null)
        {
            textTotalCoin.text = Singleton<DataManager>.Instance.TotalCoin.ToString();
        }

        if (textTotalWhistle != null)
        {
        }

        // Chooses the panel before entries are shown, because the loop below depends on
        // screenName.
        SelectScreen();

        foreach (GUICharacter guiCharacter in guiCharacterList)
        {
            if (!guiCharacter.isFree)
            {
                Debug.Log("DataManager.Instance.GetCharacter" +
                          Singleton<DataManager>.Instance.GetCharacter("Character" + CurrentItemData));
                // The key uses the running index, so entry 3 reads "Character3".
                guiCharacter.isunlock = Singleton<DataManager>.Instance.GetCharacter("Character" + CurrentItemData);

                // Outside the button screen, locked mystery entries show their sprite and unlocked
                // ones their model.
                if (guiCharacter.isMystricDisableItem && (screenName != ScreenName.BUTTON_SCREEN))
                {
                    SetMystryItemForCharacter(CurrentItemData);
                }
            }

            // Exactly one entry can match, since indexes are unique; if SelectedItem is out of
            // range, none is marked.
            if (CurrentItemData == Singleton<DataManager>.Instance.SelectedItem)
            {
                guiCharacter.isItemSelected = true;
                currentCharacterNumber = CurrentItemData;
                // On the button screen only the selected entry becomes visible, as its model or,
                // while a locked mystery, its sprite.
                if (screenName == ScreenName.BUTTON_SCREEN)
                {
                    if (guiCharacter.isMystricDisableItem && guiCharacter.isunlock)
                    {
                        guiCharacter.charaterGameObject.SetActive(true);
                        guiCharacter.MystryNguiSprite.SetActive(false);
                    }
                    else if (guiCharacter.isMystricDisableItem && !guiCharacter.isunlock)
                    {
                        guiCharacter.charaterGameObject.SetActive(false);
                        guiCharacter.MystryNguiSprite.SetActive(true);
                    }
                    else
                    {
                        guiCharacter.charaterGameObject.SetActive(true);
                    }
                }
            }
            else
            {
                guiCharacter.isItemSelected = false;

                // Every other entry is hidden here, including a mystery sprite left on by an
                // earlier pass.
                if (screenName == ScreenName.BUTTON_SCREEN)
                {
                    guiCharacter.charaterGameObject.SetActive(false);
                    if (guiCharacter.isMystricDisableItem)
                    {
                        guiCharacter.MystryNguiSprite.SetActive(false);
                    }
                }
            }


            //  Setting review ---------------------------------


            if ((guiCharacter.isplaceReview && guiCharacter.isunlock) || guiCharacter.isFree)
            {
                // Hidden for owned review entries and free ones; the next branch shows it only for
                // review entries that are locked and not free.
                if (guiCharacter.ReviewSprite != null)
                {
                    guiCharacter.ReviewSprite.SetActive(false);
                }
            }
            else if (guiCharacter.isplaceReview && !guiCharacter.isunlock)
            {
                if (guiCharacter.ReviewSprite != null)
                {
                    guiCharacter.ReviewSprite.SetActive(true);
                }
            }
            else
            {
                if (guiCharacter.ReviewSprite != null)
                {
                    guiCharacter.ReviewSprite.SetActive(false);
                }
            }
            //Setting review is end------------------------------------------

            //-----------------------setting buy button-----------
            if (guiCharacter.isSecodBuyButton)
            {
                // Owned entries show the second button, locked ones the first.
                if (guiCharacter.isunlock || guiCharacter.isFree)
                {
                    guiCharacter.firstBuyButton.SetActive(false);
                    guiCharacter.SecondBuyButton.SetActive(true);
                }
                else
                {
                    guiCharacter.firstBuyButton.SetActive(true);
                    guiCharacter.SecondBuyButton.SetActive(false);
                }
            }
            //-----------------------setting buy button-----------

            //-----------------------setting name -----------------
            if (guiCharacter.isDisplayName)
            {
                // Needs textItemName assigned when isDisplayName is set.
                guiCharacter.textItemName.text = guiCharacter.CharacterName;
            }

            //-----------------------setting name end -----------------

            //-----------------------setting price -----------------
            if (guiCharacter.isDisplayPrice)
            {
                // Needs textItemPrice assigned when isDisplayPrice is set.
                guiCharacter.textItemPrice.text = guiCharacter.characterPrice.ToString();
            }

            //-----------------------setting price end -----------------

            //----------------------- setting item info -------------------

            if (guiCharacter.isItemInfo)
            {
                // Every branch sets empty text, so the info line is blank whatever the state.
                if (guiCharacter.isunlock || guiCharacter.isFree)
                {
                    if (guiCharacter.isItemSelected)
                    {
                        guiCharacter.textItemInfo.text = string.Empty;
                    }
                    else
                    {
                        guiCharacter.textItemInfo.text = string.Empty;
                    }
                }
                else
                {
                    guiCharacter.textItemInfo.text = string.Empty;
                }
            }
            //----------------------- setting item info -------------------
            // On the button screen an item that is not selected stays hidden.
            if (screenName != ScreenName.BUTTON_SCREEN || guiCharacter.isItemSelected)
            {
                // Runs after this entry's unlock flag was refreshed, so it uses the saved state.
                SetDirectMystryCharacter(CurrentItemData);
            }
            CurrentItemData++;
        }

        // Left at 0 so the next pass starts from entry 0.
        CurrentItemData = 0;
    }

    public void onSelectCharacterButtonClick(int currentNumber)
    {
        // Only moves currentCharacterNumber, which the sliders then follow on the next Update.
        SelectCharacter(currentNumber);
    }

    void SelectCharacter(int itemNUm)
    {
        currentCharacterNumber = itemNUm;
        if (guiCharacterList[currentCharacterNumber].isFree || guiCharacterList[currentCharacterNumber].isunlock)
        {
        }
        else if (guiCharacterList[currentCharacterNumber].isplaceReview)
        {
        }
    }

    /// <summary>
    /// Tests isunlock only; SetAllItemData calls it for non-free entries alone.
    /// </summary>
    void SetMystryItemForCharacter(int characterNum)
    {
        if (guiCharacterList[characterNum].isunlock)
        {
            guiCharacterList[characterNum].MystryNguiSprite.SetActive(false);
            guiCharacterList[characterNum].charaterGameObject.SetActive(true);
        }
        else
        {
            guiCharacterList[characterNum].MystryNguiSprite.SetActive(true);
            guiCharacterList[characterNum].charaterGameObject.SetActive(false);
        }
    }

    void SelectScreen()
    {
        // Any other screenName leaves all three panels as they are.
        switch (screenName)
        {
            case ScreenName.BUTTON_SCREEN:
                ActivatePanel(true, false, false);
                break;
            case ScreenName.SLIDER_SCREEN:
                ActivatePanel(false, true, false);
                break;
            case ScreenName.ONE_SCREEN:
                ActivatePanel(false, false, true);
                break;
            default:
                break;
        }
    }

    void ActivatePanel(bool isButtonScreen, bool isSliderScreen, bool isOneScreen)
    {
        // Shows at most one panel and hides the rest, skipping null ones.
        if (panelButtonScreen != null)
        {
            panelButtonScreen.SetActive(isButtonScreen);
        }

        if (panelSliderScreen != null)
        {
            panelSliderScreen.SetActive(isSliderScreen);
        }

        if (panelOneScreen != null)
        {
            panelOneScreen.SetActive(isOneScreen);
        }
    }

    public void OnNextButtonClick()
    {
        // Stops at the last entry: with 4 entries, pressing at index 3 does nothing.
        if (currentCharacterNumber < (guiCharacterList.Count - 1))
        {
            PreviousCharacterNumber = currentCharacterNumber;
            currentCharacterNumber = currentCharacterNumber + 1;
            SetValueForButtonScreen();
        }
        else
        {
        }
    }

    public void OnPreviousButtonClick()
    {
        // Stops at index 0.
        if (currentCharacterNumber >= 1)
        {
            PreviousCharacterNumber = currentCharacterNumber;
            currentCharacterNumber = currentCharacterNumber - 1;
            SetValueForButtonScreen();
        }
        else
        {
        }
    }

    /// <summary>
    /// Uses PreviousCharacterNumber, so it must run after Next or Previous has stored it.
    /// </summary>
    void SetValueForButtonScreen()
    {
        //------------setting edit data ----------------------

        if (guiCharacterList.Count > 0)
        {

            // A locked mystery entry already has its model hidden, so only its sprite needs
            // hiding; otherwise the model is hidden.
            if (guiCharacterList[PreviousCharacterNumber].isMystricDisableItem &&
                !guiCharacterList[PreviousCharacterNumber].isunlock)
            {
                guiCharacterList[PreviousCharacterNumber].MystryNguiSprite.SetActive(false);
            }
            else
            {
                guiCharacterList[PreviousCharacterNumber].charaterGameObject.SetActive(false);
            }


            // The new entry shows its sprite while it is a locked mystery item, otherwise its
            // model.
            if (guiCharacterList[currentCharacterNumber].isMystricDisableItem &&
                !guiCharacterList[currentCharacterNumber].isunlock)
            {
                guiCharacterList[currentCharacterNumber].charaterGameObject.SetActive(false);
                guiCharacterList[currentCharacterNumber].MystryNguiSprite.SetActive(true);
            }
            else
            {
                guiCharacterList[currentCharacterNumber].charaterGameObject.SetActive(true);
                // Unlike the previous-entry branch, this one allows a missing mystery sprite.
                if (guiCharacterList[currentCharacterNumber].MystryNguiSprite != null)
                {
                    guiCharacterList[currentCharacterNumber].MystryNguiSprite.SetActive(false);
                }
            }
            SetCharacterForButtonScreen();
        }
    }


    void SetCharacterForButtonScreen()
    {
    }
}
