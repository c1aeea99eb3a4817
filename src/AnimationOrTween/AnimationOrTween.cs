namespace AnimationOrTween
{
/// <summary>
/// Identifies what will trigger the tween.
/// </summary>

public enum Trigger
{
	/// <summary>
	/// On left mouse click (or single-finger touch).
	/// </summary>

	OnClick,

	/// <summary>
	/// On mouse hover.
	/// </summary>

	OnHover,

	/// <summary>
	/// Toggled based on the 'pressed' state.
	/// </summary>

	OnPress,

	/// <summary>
	/// These members have no explicit values, so each takes the next integer in declaration order.
	/// Inserting or reordering one changes the meaning of integers already serialized.
	/// </summary>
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
/// Animation direction. Technically an enum, but you can think of it as bool (forward or reverse).
/// </summary>

public enum Direction
{
	/// <summary>
	/// Reverse and Forward are -1 and 1, the same values DisableCondition uses for after-reverse
	/// and after-forward.
	/// </summary>
	Reverse = -1,
	Toggle = 0,
	Forward = 1,
}

/// <summary>
/// Enable condition allows you to do something or nothing based on the result.
/// </summary>

public enum EnableCondition
{
	/// <summary>
	/// Do nothing.
	/// </summary>

	DoNothing = 0,

	/// <summary>
	/// Enable the object before playing.
	/// </summary>

	EnableThenPlay = 1,
}

/// <summary>
/// Disable condition allows you to do something or nothing based on the direction of the finished animation.
/// </summary>

public enum DisableCondition
{
	/// <summary>
	/// Reverse animation will disable the object.
	/// </summary>

	DisableAfterReverse = -1,

	/// <summary>
	/// Do not disable the object.
	/// </summary>

	DoNotDisable = 0,

	/// <summary>
	/// Forward animation will disable the object.
	/// </summary>

	DisableAfterForward = 1,
}
}
