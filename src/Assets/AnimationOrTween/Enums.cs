namespace AnimationOrTween
{
	/// <summary>
	/// Tween animation triggering conditions.
	/// </summary>

	public enum Trigger
	{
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
		OnSelectFalse,
	}

	/// <summary>
	/// Which direction should the animation play?
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Reverse and Forward are -1 and 1, mirroring each other around Toggle at 0.
		/// DisableCondition uses the same -1 and 1 for its reverse and forward ends.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1
	}

	/// <summary>
	/// Represents the different conditions of enabling tweening.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// The tween component will do nothing when it's enabled.
		/// </summary>

		DoNothing = 0,

		/// <summary>
		/// When the tween component is enabled, play it forward or in reverse immediately.
		/// </summary>

		EnableThenPlay = 1
	}

	/// <summary>
	/// Represents the different conditions of disabling tweening.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Once the tween has completed playing, disable it.
		/// </summary>

		DisableAfterReverse = -1,

		/// <summary>
		/// Do not disable the tween component after the tween animation is complete.
		/// </summary>

		DoNotDisable = 0,

		/// <summary>
		/// Once the tween has completed playing, disable it.
		/// </summary>

		DisableAfterForward = 1,
	}
}
