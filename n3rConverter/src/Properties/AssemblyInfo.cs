using System.Reflection;
using System.Runtime.InteropServices;

// アセンブリ情報
// The form shows the version as "V" + Major + "." + Minor + Build, so 3.1.0 reads "V3.10".
[assembly: AssemblyTitle("NDImageConverter")]
[assembly: AssemblyProduct("NDImageConverter")]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion("3.1.0.0")]
[assembly: AssemblyFileVersion("3.1.0.0")]
