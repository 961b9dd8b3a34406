/// <summary>
/// Switch position with two values; Off comes first, so it is the default.
/// </summary>
public enum SwitchState
{
	Off,
	On
}
