using System.Runtime.CompilerServices;

// The tests reach the client's internal helpers (BaseHelper and the grids' rules).
[assembly: InternalsVisibleTo("Brarenix.Tests")]
