/// <summary>
/// Item kinds; None is 0, so it is the default value of an unset field.
/// </summary>
public enum Item_Type
{
	None,
	Carrot
}
