using System.Reflection;
using System.Runtime.InteropServices;

[assembly: AssemblyTitle("Mivoza.Pdf.Render.NetCore.dll")]
[assembly: AssemblyDescription("PDF document rendering component")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyProduct("Mivoza.Pdf.Render.NetCore.dll")]
[assembly: AssemblyCulture("")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("10.2.0.1")]
