// Stand-in for the Borland runtime: the code overrides its protected internal members as
// "protected internal", which C# allows only where the assemblies are friends, as the
// Borland assemblies and the parts were when the parts were compiled.
using global::System.Runtime.CompilerServices;
[assembly: InternalsVisibleTo("Rt")]
[assembly: InternalsVisibleTo("RtDesign")]
