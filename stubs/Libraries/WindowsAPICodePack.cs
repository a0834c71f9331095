// Stand-in of Microsoft.WindowsAPICodePack.Shell (not served): the known folders that Setup reads.
using System;

namespace Microsoft.WindowsAPICodePack.Shell
{
    public class KnownFolder
    {
        public KnownFolder(string path) => Path = path;
        public string Path { get; }
    }

    public static class KnownFolders
    {
        public static KnownFolder Downloads => new KnownFolder(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads"));
    }
}
