/// <summary>
/// @file Coyote.cs
/// @brief Coyote: wounded by the shotgun until it dies; a touch in its lane kills the player.
/// </summary>
public class Coyote : Animal, ITakeDamage, IGiveDamageOnCollision
{
  protected override UserActionController.eUserActions KillAction { get { return UserActionController.eUserActions.KILL_COYOTEE; } }
  protected override UserActionController.eDamageBy DamageBy { get { return UserActionController.eDamageBy.COYOTEE; } }
}
