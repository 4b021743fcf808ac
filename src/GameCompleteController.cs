/*
 * Game-complete screen buttons: Play Again returns the GameManager to GAME_PLAY_MENU, Main Menu to
 * MAIN_MENU.
 */
using UnityEngine;

public class GameCompleteController : MonoBehaviour {
    
    public void OnPlayAgainBtnClick()
    {
        Singleton<GameManager>.Instance.ChangeState(State.GAME_PLAY_MENU);
    }

    public void OnMainMenuBtnClick()
    {
        Singleton<GameManager>.Instance.ChangeState(State.MAIN_MENU);
    }
    public void OnLeaderBoardBtnClick()
    {

    }
    void Awake()
    {
	

	}
    
	// Use this for initialization
	void Start () {
	}
}
