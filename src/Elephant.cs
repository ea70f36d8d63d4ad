/// <summary>
/// @file Elephant.cs
/// @brief Elephant: wounded by the shotgun until it dies; a touch in its lane kills the player.
/// </summary>
public class Elephant : Animal, ITakeDamage, IGiveDamageOnCollision
{
  protected override UserActionController.eUserActions KillAction { get { return UserActionController.eUserActions.KILL_ELEPHANT; } }
  protected override UserActionController.eDamageBy DamageBy { get { return UserActionController.eDamageBy.ELEPHANT; } }
}
