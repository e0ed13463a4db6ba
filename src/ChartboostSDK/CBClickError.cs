namespace ChartboostSDK
{
	/// <summary>
	/// Represents the errors that can occur when a click is handled
	/// </summary>
	public enum CBClickError
	{
		/// <summary>
		/// Values 0 to 3 follow declaration order, so inserting a member renumbers the ones after
		/// it.
		/// </summary>
		UriInvalid,
		UriUnrecognized,
		AgeGateFailure,
		Internal
	}
}
