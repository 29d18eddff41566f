// Stand-in for Boo.Lang.Runtime (the runtime of Unity's converted scripts): the string addition that the HUD labels use.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		public static string op_Addition (string left, object right)
		{
			return left + right;
		}
	}
}
