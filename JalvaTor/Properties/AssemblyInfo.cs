using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("JalvaTor.Tests")]
