using UnityEngine;

/// <summary>
/// Shows the panel of the current state and tells panels when they are left and entered.
/// </summary>
public class GameManager : MonoBehaviour
{
    /// <summary>
    /// The scene sets the state shown at start.
    /// </summary>
    public State CurrentState;

    /// <summary>
    /// One panel per State, in the enum's order.
    /// </summary>
    public GameObject[] Panels;

    void Start()
    {
        ChangeState(CurrentState);
    }

    /// <summary>
    /// Sends "Exit" to the panel being left, shows only the new state's panel, then sends it
    /// "Init".
    /// </summary>
    public void ChangeState(State state)
    {
        Panels[(int)CurrentState].SendMessage("Exit", SendMessageOptions.DontRequireReceiver);
        foreach (GameObject panel in Panels)
        {
            panel.SetActive(false);
        }
        Panels[(int)state].SetActive(true);
        CurrentState = state;
        Panels[(int)state].SendMessage("Init", SendMessageOptions.DontRequireReceiver);
    }
}
