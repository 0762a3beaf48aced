/// <summary>
/// What a level trigger calls on the level manager: move to the level's next stage, or finish it.
/// </summary>
public interface EnterIntoTrigger
{
	void Triggered();
	void TriggerSuccess();
}
