// The programs' start projects and the tests reach the library's internal classes (e.g. the patch installer's Patcher).
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("PatchInstaller")]
[assembly: InternalsVisibleTo("Lanlavik.Tests")]
