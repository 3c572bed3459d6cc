// Stand-in for the Windows Script Host's COM library (IWshRuntimeLibrary): a shortcut is saved
// as a plain text file that holds its target and its arguments, one a line.
using System.IO;

namespace IWshRuntimeLibrary {
    public interface IWshShortcut {
        string TargetPath { get; set; }
        string Arguments { get; set; }
        void Save();
    }

    public class WshShell {
        public object CreateShortcut(string pathLink)
        {
            return new WshShortcut { FullName = pathLink };
        }
    }

    class WshShortcut : IWshShortcut {
        public string FullName;
        public string TargetPath { get; set; }
        public string Arguments { get; set; }

        public void Save()
        {
            File.WriteAllText(FullName, TargetPath + "\n" + Arguments + "\n");
        }
    }
}
