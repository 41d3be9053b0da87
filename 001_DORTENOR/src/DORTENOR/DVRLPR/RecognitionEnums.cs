namespace DORTENOR.DVRLPR
{
	/// <summary>
	/// Plate confidence as the user sets its minimum, in rising order, so that a plate whose level
	/// is below the camera's minimum compares less than it.
	/// </summary>
	public enum ConfidenceLevel
	{
		Poor = 1,
		Fair = 2,
		Moderate = 3,
		Good = 4,
		Excellent = 5,
	}

	public enum PlateColorSchema
	{
		BlackOnWhite = 1,
		WhiteOnBlack = 2,
		All = 3,
	}

	public enum PreciseMode
	{
		Normal = 0,
		Mode1 = 1,
		Mode2 = 2,
		Night = 3,
		Mode3 = 4,
	}

	public enum ImageContrastLevel
	{
		Low = 1,
		Medium = 2,
		High = 3,
	}

	/// <summary>Which way a vehicle must move for a plate to count.</summary>
	public enum DirectionKind
	{
		Any = 0,
		Incoming = 1,
		Outgoing = 2,
	}

	/// <summary>Tile layout of the live video window; the value indexes its saved configs.</summary>
	public enum ViewScreenLayout
	{
		None = 0,
		View1x1 = 1,
		View2x2 = 2,
		View3x3 = 3,
	}

	public enum DBProvider
	{
		None = 0,
		SQLite = 1,
		Oledb = 2,
	}
}
