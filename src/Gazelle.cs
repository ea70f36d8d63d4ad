/// <summary>
/// @file Gazelle.cs
/// @brief Gazelle: caught by the rope, killed by the shotgun.
/// </summary>
public class Gazelle : Animal, ICaptureable, IKillable
{
  protected override eAnimalName Name { get { return eAnimalName.Gazelle; } }
  protected override UserActionController.eUserActions CatchAction { get { return UserActionController.eUserActions.CATCH_GAZELLE; } }
  protected override UserActionController.eUserActions KillAction { get { return UserActionController.eUserActions.KILL_GAZELLE; } }
}
