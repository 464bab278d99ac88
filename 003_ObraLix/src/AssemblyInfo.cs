using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("gazmodemZENRATOR")]
[assembly: AssemblyDescription("gazmodemZENRATOR library. Main library for gazmodem")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Example Devices Ltd.")]
[assembly: AssemblyProduct("ZENRATOR_SUITE")]
[assembly: AssemblyCopyright("Copyright ©  Example Devices Ltd. 2013-2019")]
[assembly: AssemblyCulture("")]
[assembly: AssemblyVersion("1.32.0.89")]
[assembly: AssemblyFileVersion("1.32.0.89")]

[assembly: InternalsVisibleTo("unit_testGMCSA")]
[assembly: InternalsVisibleTo("GazModemSuite")]
