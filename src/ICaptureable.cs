/// <summary>
/// Captures the object on behalf of the instigator and returns the animal name of what was caught.
/// </summary>
public interface ICaptureable
{
	Animal.eAnimalName Capture(UnityEngine.GameObject instigator);
}
