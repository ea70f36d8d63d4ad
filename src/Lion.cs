/// <summary>
/// @file Lion.cs
/// @brief Lion: wounded by the shotgun until it dies; a touch in its lane kills the player.
/// </summary>
public class Lion : Animal, ITakeDamage, IGiveDamageOnCollision
{
  protected override UserActionController.eUserActions KillAction { get { return UserActionController.eUserActions.KILL_LION; } }
  protected override UserActionController.eDamageBy DamageBy { get { return UserActionController.eDamageBy.LION; } }
}
