using UnityEngine;
using AnimationOrTween;

namespace AnimationOrTween
{
	/// <summary>
	/// Direction that the animation should play.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Reverse and Forward have opposite signs with Toggle at zero. DisableCondition reuses
		/// these numbers.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// What to do when the animation is disabled
	/// </summary>

	public enum DisableCondition
	{
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	/// <summary>
	/// What to do when the object is re-enabled
	/// </summary>

	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
	}

	/// <summary>
	/// Events that trigger tweens.
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// Values are implicit, so inserting or reordering entries shifts the stored numbers.
		/// </summary>
		OnClick,
		OnHover,
		OnPress,

		OnHoverTrue,
		OnHoverFalse,

		OnPressTrue,
		OnPressFalse,

		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
	
		OnDoubleClick,
		
		OnSelect,
		OnSelectTrue,
		OnSelectFalse
	}		
}
