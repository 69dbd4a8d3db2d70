// Stand-in for the UnityScript runtime: the one built-in that the scripts call.
namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		/// <summary>Cut toward zero.</summary>
		public static int parseInt(float value) { return (int)value; }
	}
}
