using System.Reflection;

namespace DORTENOR.DVRLPR
{
	public static class ProductInfo
	{
		/// <summary>Product name and the program's file version, e.g. "DVR LPR 27.7.1.18".</summary>
		public static string GetFullVersionName()
		{
			var asm = typeof(ProductInfo).Assembly;
			var version = asm.GetCustomAttribute<AssemblyFileVersionAttribute>();
			return "DVR LPR " + (version != null ? version.Version : asm.GetName().Version.ToString());
		}
	}
}
