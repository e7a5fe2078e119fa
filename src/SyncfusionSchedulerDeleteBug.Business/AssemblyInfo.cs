using System;
using System.Reflection;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;

[assembly:CLSCompliant(true)]
[assembly:NeutralResourcesLanguage("en")]
[assembly:ComVisible(false)]
[assembly:AssemblyDelaySign(true)]
[assembly: TargetFramework(".NETStandard,Version=v2.1", FrameworkDisplayName = "")]

//
// General Information about an assembly is controlled through the following 
// set of attributes. Change these attribute values to modify the information
// associated with an assembly.
//
[assembly:AssemblyVersion("1.3.0.0")]
#if DEBUG
[assembly:AssemblyConfiguration("Debug Build")]
#else
[assembly:AssemblyConfiguration("Release Build")]
#endif
[assembly:AssemblyTitle("Entity Framework Contoso Tracker Business Library")]
[assembly:AssemblyDescription("Contoso Tracker business logic objects implemented with Entity Framework Core")]
[assembly:AssemblyProduct("Entity Framework Contoso Tracker Business Library")]
[assembly:AssemblyCompany("Example Company")]
[assembly:AssemblyCopyright("©2009-2025 Example Company, all rights reserved.")]
