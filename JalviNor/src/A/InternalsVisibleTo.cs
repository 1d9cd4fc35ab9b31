// The parts built on this engine (020, 018, 019) call its internal payload reader and string table.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("RaldaRa")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("EldaFen")]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("EldaFen.Interop")]
