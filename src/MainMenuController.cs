/*
 * Main menu buttons: Start moves the GameManager to the state chosen in PlayButtonState, Escape
 * asks for QUIT_PANEL, and two toggles mute audio sources and swap their icons.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuController : MonoBehaviour {

    public State PlayButtonState;
    public AudioSource[] Music_Sounds;
    public Image MusicImageSource, SoundImageSource;
    /// <summary>
    /// Index 0 is the unmuted and 1 the muted sound icon, 2 and 3 the same for music, so at least
    /// four sprites are needed.
    /// </summary>
    public Sprite[] SpritesOfMS;

     

    public void OnStartBtnClick()
    {
        Singleton<GameManager>.Instance.ChangeState(PlayButtonState);
    }    

    public void OnRestoreBtnClick()
    {
    }

    public void OnHelpBtnClick()
    {
    }

    public void OnNoAdsBtnClick()
    {
    }

    public void OnSoundBtnClick()
    {
        // Source 0 is left to OnMusicBtnClick; sources 1 to the end are each flipped separately,
        // so with 1 muted and 2 playing they swap and the icon follows the last one, now muted.
        for (int x = 1; x <= Music_Sounds.Length - 1; x++)
        {
            if (Music_Sounds[x].mute)
            {
                Music_Sounds[x].mute = false;
                SoundImageSource.sprite = SpritesOfMS[0];
            }
            else
            {
                Music_Sounds[x].mute = true;
                SoundImageSource.sprite = SpritesOfMS[1];
            }
        }
    }

    public void OnMusicBtnClick()
    {
        // Toggles only source 0 and sets the matching music icon.
        if (Music_Sounds[0].mute)
        {
            Music_Sounds[0].mute = false;
            MusicImageSource.sprite = SpritesOfMS[2];
        }
        else
        {
            Music_Sounds[0].mute = true;
            MusicImageSource.sprite = SpritesOfMS[3];
        }
    }

    public void OnLeaderBoardBtnClick()
    {
    }
    public void OnBagesBtnClick()
    {
    }
    

    void Awake()
    {
        

    }

    // Use this for initialization
    void Start () {

      

    }
	
	// Update is called once per frame
	void Update () {
        
        // Requests QUIT_PANEL once a press, however long Escape is held.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Singleton<GameManager>.Instance.ChangeState(State.QUIT_PANEL);   
        }
	}
}
