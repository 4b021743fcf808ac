using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a message in the Text on this object and blinks it for blinkTime seconds, then clears it.
/// </summary>
public class TextFlicker : MonoBehaviour
{
    public float blinkTime = 2f;
    private float timeLeft;

    public void StartBlinking(string message)
    {
        GetComponent<Text>().text = message;
        timeLeft = blinkTime;
    }

    void Update()
    {
        if (timeLeft <= 0)
        {
            return;
        }
        timeLeft -= Time.deltaTime;
        Text text = GetComponent<Text>();
        if (timeLeft > 0)
        {
            // On and off every quarter of a second.
            text.enabled = (int)(timeLeft * 4) % 2 == 0;
        }
        else
        {
            text.text = string.Empty;
            text.enabled = true;
        }
    }
}
