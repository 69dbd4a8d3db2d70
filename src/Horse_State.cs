/// <summary>
/// Horse states; Wander is 0, so it is the default value of an unset field.
/// </summary>
public enum Horse_State
{
	Wander,
	Gallop
}
