// Stand-in for the GUI Animator asset: HudController's `using GUIAnimator;` is all that the game
// uses of it, so only the namespace is declared.
namespace GUIAnimator
{
}
