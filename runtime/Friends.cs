// The design-time assembly uses some of the runtime's internal members (e.g. TRtPropertyLinks.CheckLink),
// as the units of one Delphi package see each other's implementation sections.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("RtDesign")]
