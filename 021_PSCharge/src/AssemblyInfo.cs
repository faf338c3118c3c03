#region Using directives

using System.Reflection;
#endregion

[assembly: AssemblyVersion("1.0.0.0")]
