namespace AnimationOrTween
{
	/// <summary>
	/// What to do when the 'if' condition is met...
	/// </summary>

	public enum EnableCondition
	{
		DoNothing,
		EnableThenPlay
	}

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
	}

	/// <summary>
	/// What to do when the 'disable' condition is met...
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// The values match Direction: -1 for reverse and 1 for forward.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	public enum Direction
	{
		/// <summary>
		/// The sign gives the play direction, and zero means the direction is flipped.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
