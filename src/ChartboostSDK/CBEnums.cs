using UnityEngine;

namespace ChartboostSDK
{
	/// <summary>
	/// Values start at 1 and the rest follow in order, so CURRENT_AREA is 2 and OTHER_NONSEQUENTIAL
	/// is 5; reordering changes the reported numbers.
	/// </summary>
	public enum CBLevelType
	{
		/// Use this if you are reporting a generic level that doesn't have an obvious level number or type.
		HIGHEST_LEVEL_REACHED = 1,
		/// Use this if you are reporting a numbered level of a map or area (e.g. Ocean, Cloud World, 250m Underground, Equatorial Jungle, 20,000 Leagues Under the Sea, etc.)
		CURRENT_AREA,
		/// Use this if you are reporting your user's current character level (i.e. their overall level).
		CHARACTER_LEVEL,
		/// Use this if you are reporting any other kind of level that can be linearly ordered (e.g. Level 1, Level 2, etc.).
		OTHER_SEQUENTIAL,
		///Use this if you are reporting any other kind of level that can't be linearly ordered (e.g. a maze level: Fire, Water, Earth, Air, etc.).
		OTHER_NONSEQUENTIAL
	};

	public enum CBPIDataUseConsent 
	{
		/// <summary>
		/// Unknown is -1 so NoBehavioral becomes 0 and YesBehavioral 1, matching CBGDPRConsent's
		/// two values.
		/// </summary>
		Unknown = -1, // Always default if consent has not been collected
		NoBehavioral,		// Non-Behavioral Data Use
		YesBehavioral		// Behavioral Data Use
	}

	public enum CBGDPRConsent 
	{
		// Non-Behavioral Data Use
		NoBehavioral,
		// Behavioral Data Use
		Behavioral
	}
}
