/// <summary>
/// Choices that outlive a scene load.
/// </summary>
public static class gameplay
{
	/// <summary>
	/// The character variant chosen; 0 until something sets it.
	/// </summary>
	public static int count;
}
