using UnityEngine;

public class QuitPanelController : MonoBehaviour
{
    public void OnNoBtnClick()
    {
        Singleton<GameManager>.Instance.ChangeState(State.MAIN_MENU);
        // Returns time to normal speed when going back to the main menu.
        Time.timeScale = 1f;
    }

    public void OnYesBtnClick()
    {
        // Application.Quit has no effect in the Editor, so the log shows that the button was
        // pressed.
        Application.Quit();
        print("Quit");
    }
    void Awake()
    {
        
    }



    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }
    void FixedUpdate()
    {

    }
}
