using UnityEngine;
using GUIAnimator;
public class HudController : MonoBehaviour {

    public void OnPauseBtnClick()
    {
        Singleton<GameManager>.Instance.ChangeState(State.RESUME_PANEL);
        // Freezes scaled time and physics while the panel is open; the resume panel's buttons set
        // it back to 1.
        Time.timeScale = 0f;
    }

    void Awake()
    {
	}

    // Use this for initialization
    void Start()
    {

      
        
}
	// Update is called once per frame
	void Update () {

        // GetKeyDown is true only in the frame the key goes down, so a held key pauses once.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Singleton<GameManager>.Instance.ChangeState(State.RESUME_PANEL);
            Time.timeScale = 0f;
        }
    }

    void FixedUpdate()
    {

    }
}
