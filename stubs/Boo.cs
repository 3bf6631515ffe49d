// Stand-in for the Boo runtime helper the scripts call (Boo.Lang is not served by NuGet).
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		/// <summary>Joins the operands as text: op_Addition("Bus", 0) is "Bus0".</summary>
		public static string op_Addition(object left, object right) => string.Concat(left, right);
	}
}
