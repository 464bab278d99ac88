using System.Runtime.CompilerServices;

// The tests build the device and the session the way the program does.
[assembly: InternalsVisibleTo("Embedded.Tests")]
