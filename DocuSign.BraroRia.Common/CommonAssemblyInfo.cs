using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;

#region General information about an assembly

[assembly: AssemblyTitleAttribute("Common class library for DocuSign Pro")]
[assembly: AssemblyDescription("Common class library for DocuSign Pro")]
[assembly: AssemblyCompany("DocuSign")]
[assembly: AssemblyProductAttribute("PDFAnnotator")]
[assembly: AssemblyCultureAttribute("")]

[assembly: AssemblyVersionAttribute("10.2.5.26941")]
[assembly: AssemblyFileVersionAttribute("10.2.5.26941")]

#if DEBUG

[assembly: AssemblyConfigurationAttribute("DEBUG")]

#else

[assembly: AssemblyConfigurationAttribute("RELEASE")]

#endif

#endregion
