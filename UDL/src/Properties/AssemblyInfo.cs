using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: AssemblyTitle("UDL")]
[assembly: AssemblyDescription("Connection string dialog")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]

// The tests drive the dialog's internal providers, editors and string builders.
[assembly: InternalsVisibleTo("UDL.Tests")]
