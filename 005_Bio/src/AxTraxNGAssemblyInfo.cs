using System.Reflection;

internal class AxTraxNGAssemblyInfo
{
	public const string AssemblyProduct = "AxTraxNG";

	public const string AssemblyCompany = "Brarenix Enterprises Ltd";

	public const string AssemblyCopyright = "Brarenix Security Products, Inc. © 1980-2021";

	public const string AssemblyVersion = "27.7.1.18";

	public const string AssemblyFileVersion = "27.7.1.18";
}
