/*
 * Pause panel buttons: Restart and Resume both switch the GameManager to GAME_PLAY_MENU, Home to
 * MAIN_MENU, and each sets Time.timeScale back to 1.
 */
using UnityEngine;

public class ResumePanelController : MonoBehaviour {

    public void OnReStartBtnClick()
    {
        Singleton<GameManager>.Instance.ChangeState(State.GAME_PLAY_MENU);
        // Without this the game would stay frozen, since HudController's pause set timeScale to 0.
        Time.timeScale = 1f;
    }

    public void OnResumeBtnClick()
    {
        Singleton<GameManager>.Instance.ChangeState(State.GAME_PLAY_MENU);
        Time.timeScale = 1f;
    }
    public void OnNoAdsBtnClick()
    {

    }

    public void OnMoreGamesBtnClick()
    {

    }

    public void OnHomeBtnClick()
    {
        Singleton<GameManager>.Instance.ChangeState(State.MAIN_MENU);
        Time.timeScale = 1f;
    }
    void Awake()
    {
        
    }



    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update () {

      
       
    }
    void FixedUpdate()
    {

    }
}
