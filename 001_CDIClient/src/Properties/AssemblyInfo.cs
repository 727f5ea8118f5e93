using System.Reflection;

[assembly: AssemblyTitle("CDI Monitor")]
[assembly: AssemblyProduct("CDI Monitor")]
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
