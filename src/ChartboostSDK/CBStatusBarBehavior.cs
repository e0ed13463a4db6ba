namespace ChartboostSDK
{
	/// <summary>
	/// Represents the available modes for dealing with the status bar
	/// </summary>
	public enum CBStatusBarBehavior
	{
		/// <summary>
		/// Ignore is 0 and therefore the default, and the later values follow declaration order.
		/// </summary>
		Ignore,
		RespectButtons,
		Respect
	}
}
