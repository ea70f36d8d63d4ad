/// <summary>
/// @file Sheep.cs
/// @brief Sheep: caught by the rope, killed by the shotgun.
/// </summary>
public class Sheep : Animal, ICaptureable, IKillable
{
  protected override eAnimalName Name { get { return eAnimalName.Sheep; } }
  protected override UserActionController.eUserActions CatchAction { get { return UserActionController.eUserActions.CATCH_SHEEP; } }
  protected override UserActionController.eUserActions KillAction { get { return UserActionController.eUserActions.KILL_SHEEP; } }
}
