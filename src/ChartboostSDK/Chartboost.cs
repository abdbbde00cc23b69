/*
 * Declares three enums with explicit integer values: impression error codes, status-bar handling
 * (0 to 2 in written order) and level types. The explicit numbers fix each name's integer value,
 * so casting to and from int gives those values.
 */
using UnityEngine;

namespace ChartboostSDK{
	#region Enums
	public enum CBImpressionError
	{
		Internal                                = 0,
		InternetUnavailable                     = 1,
		TooManyConnections                      = 2,
		WrongOrientation                        = 3,
		FirstSessionInterstitialsDisabled       = 4,
		NetworkFailure                          = 5,
		NoAdFound                               = 6,
		/// <summary>
		/// No name has the value 7, so casting 7 to CBImpressionError gives an unnamed value.
		/// </summary>
		ImpressionAlreadyVisible                = 8,
		NoHostActivity                          = 9,
		UserCancellation                        = 10,
		InvalidLocation                         = 11,
		VideoUnAvailable                        = 12,
		VideoIdMissing							= 13,
		ErrorPlayingVideo						= 14,
		InvalidResponse							= 15,
		AssetsDownloadFailure					= 16,
		ErrorCreatingView						= 17,
		ErrorDisplayingView						= 18
	}
	
	public enum CBStatusBarBehavior
	{
		Ignore,
		RespectButtons,
		Respect
	}
	
	public enum CBLevelType
	{
		/// <summary>
		/// Numbering starts at 1, so default(CBLevelType) is 0, which matches no name.
		/// </summary>
		HIGHEST_LEVEL_REACHED               = 1,
		CURRENT_AREA                        = 2,
		CHARACTER_LEVEL                     = 3,
		OTHER_SEQUENTIAL                    = 4,
		OTHER_NONSEQUENTIAL                 = 5
	}
	#endregion
}
