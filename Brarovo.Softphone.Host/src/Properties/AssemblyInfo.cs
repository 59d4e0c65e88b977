using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Softphone.Tests")]
