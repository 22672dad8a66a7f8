using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("Solrivo Batch Jobs")]
[assembly: AssemblyDescription("Solrivo Data Import and Export Tool.")]
[assembly: AssemblyProduct("Solrivo Batch Jobs")]
[assembly: AssemblyCopyright("Copyright © Evrinor")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
[assembly: InternalsVisibleTo("IrisBatchJobs.Tests")]
