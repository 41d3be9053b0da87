using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyProduct(AxTraxNGAssemblyInfo.AssemblyProduct)]
[assembly: AssemblyCompany(AxTraxNGAssemblyInfo.AssemblyCompany)]
[assembly: AssemblyCopyright(AxTraxNGAssemblyInfo.AssemblyCopyright)]
[assembly: AssemblyVersion( AxTraxNGAssemblyInfo.AssemblyVersion )]
[assembly: AssemblyFileVersion( AxTraxNGAssemblyInfo.AssemblyFileVersion )]

[assembly: ComVisible(false)]

internal class AxTraxNGAssemblyInfo {
    public const string AssemblyProduct = "AxTraxNG";
    public const string AssemblyCompany = "Brarenix Enterprises Ltd";
    public const string AssemblyCopyright = "Brarenix Security Products, Inc. © 1980-2021";
    public const string AssemblyVersion = "27.7.1.18";
    public const string AssemblyFileVersion = "27.7.1.18";
}
