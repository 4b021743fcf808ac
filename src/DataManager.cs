using UnityEngine;

/// <summary>
/// The saved selection, coins and unlocked characters, kept in PlayerPrefs.
/// </summary>
public class DataManager : MonoBehaviour
{
    public bool isSpinMenu;

    public int SelectedItem
    {
        get { return PlayerPrefs.GetInt("SelectedItem"); }
        set { PlayerPrefs.SetInt("SelectedItem", value); }
    }

    public int TotalCoin
    {
        get { return PlayerPrefs.GetInt("TotalCoin"); }
        set { PlayerPrefs.SetInt("TotalCoin", value); }
    }

    /// <summary>
    /// Saves the character's key as unlocked.
    /// </summary>
    public void SetCharacter(string key)
    {
        PlayerPrefs.SetInt(key, 1);
    }

    public bool GetCharacter(string key)
    {
        return PlayerPrefs.GetInt(key) == 1;
    }
}
