/// <summary>
/// The game's screens; GameManager.Panels holds one panel for each, in this order.
/// </summary>
public enum State
{
    MAIN_MENU,
    CHARACTER_SELECTION,
    LOADING,
    GAME_PLAY_MENU,
    RESUME_PANEL,
    QUIT_PANEL,
    SPIN_WHEEL
}
