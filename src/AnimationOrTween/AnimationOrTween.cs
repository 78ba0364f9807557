namespace AnimationOrTween
{
	/// <summary>
	/// Determines what happens when the animation finishes playing.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// The negative and positive values line up with Direction.Reverse and Direction.Forward,
		/// so a condition can be compared with the direction being played.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	/// <summary>
	/// Determines what happens when an object is enabled while being disabled.
	/// </summary>

	public enum EnableCondition
	{
		DoNothing,
		EnableThenPlay,
		IgnoreDisabledState,
	}

	/// <summary>
	/// Play animations either forward or in reverse.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Toggle is 0, so its sign gives no direction of its own, unlike Reverse at -1 and Forward
		/// at 1.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// Various types of events that can trigger the animation to start.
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
}
