/// <summary>
/// Lockable content kinds; the edit scene builds one checker, named after the value plus "Lock",
/// for each value.
/// </summary>
public enum UNLOCK_TYPE
{
	SKIN,
	HAIR,
	SPECIAL
}
