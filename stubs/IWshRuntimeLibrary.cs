// Stand-in for IWshRuntimeLibrary, the Windows Script Host's COM library, which no
// package serves: only the members Globals.UpdateLink calls. Save() writes the
// shortcut at the path given to CreateShortcut, as a text file holding its target,
// arguments and icon.
using System.IO;

namespace IWshRuntimeLibrary
{
    public interface WshShell
    {
        object CreateShortcut(string PathLink);
    }

    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        string Arguments { get; set; }
        string IconLocation { get; set; }
        void Save();
    }

    public class WshShellClass : WshShell
    {
        public object CreateShortcut(string PathLink)
        {
            return new WshShortcut(PathLink);
        }
    }

    class WshShortcut : IWshShortcut
    {
        private string pathLink;

        public WshShortcut(string PathLink)
        {
            pathLink = PathLink;
        }

        public string TargetPath { get; set; }
        public string Arguments { get; set; }
        public string IconLocation { get; set; }

        public void Save()
        {
            File.WriteAllLines(pathLink, new string[] { "TargetPath=" + TargetPath,
                "Arguments=" + Arguments, "IconLocation=" + IconLocation });
        }
    }
}
