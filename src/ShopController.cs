using UnityEngine;

public class ShopController : MonoBehaviour {

    /// <summary>
    /// Leaves timeScale as it is, unlike the pause and quit panels.
    /// </summary>
    public void OnHomeBtnClick()
    {
        Singleton<GameManager>.Instance.ChangeState(State.MAIN_MENU);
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
