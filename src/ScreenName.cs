/// <summary>
/// The character selection's screen layouts.
/// </summary>
public enum ScreenName
{
    BUTTON_SCREEN,
    SLIDER_SCREEN,
    ONE_SCREEN
}
