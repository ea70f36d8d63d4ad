/// <summary>
/// @file Ibex.cs
/// @brief Ibex: caught by the rope, killed by the shotgun.
/// </summary>
public class Ibex : Animal, ICaptureable, IKillable
{
  protected override eAnimalName Name { get { return eAnimalName.Ibex; } }
  protected override UserActionController.eUserActions CatchAction { get { return UserActionController.eUserActions.CATCH_IBEX; } }
  protected override UserActionController.eUserActions KillAction { get { return UserActionController.eUserActions.KILL_IBEX; } }
}
