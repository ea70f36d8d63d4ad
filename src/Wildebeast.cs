/// <summary>
/// @file Wildebeast.cs
/// @brief Wildebeest: wounded by the shotgun until it dies; a touch in its lane kills the player.
/// </summary>
public class Wildebeast : Animal, ITakeDamage, IGiveDamageOnCollision
{
  protected override UserActionController.eUserActions KillAction { get { return UserActionController.eUserActions.KILL_WILDEBEEST; } }
  protected override UserActionController.eDamageBy DamageBy { get { return UserActionController.eDamageBy.WILDEBEEST; } }
}
