// Stand-in for the Boo runtime: the scripts only name its namespace.
namespace Boo.Lang
{
	internal class Runtime {}
}
