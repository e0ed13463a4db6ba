namespace ChartboostSDK
{
	/// <summary>
	/// Level type used for level tracking.
	/// </summary>
	public enum CBLevelType
	{
		/// <summary>
		/// Numbering starts at 1, so the default value 0 matches no named member.
		/// </summary>
		HIGHEST_LEVEL_REACHED = 1,      // < The highest level reached.
		CURRENT_AREA = 2,               // < The current area
		CHARACTER_LEVEL = 3,            // < The character level.
		OTHER_SEQUENTIAL = 4,           // < An custom, sequential, ordered value.
		OTHER_NONSEQUENTIAL = 5,        // < An custom, non-sequential value.
	}

}
