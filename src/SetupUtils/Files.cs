/*
 * Wraps the file, process and shortcut steps of an installation so that they return a bool instead
 * of throwing. Every public method except GetSystemPath runs its work through Try, which records
 * the exception in Log and returns false. ExtractCAB and Register go through Run, which turns a
 * non-zero exit code of expand.exe or regsvr32.exe into an exception, so those failures reach the
 * log in the same way.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

using IWshRuntimeLibrary;

namespace Installer.SetupUtils {
    /// <summary>
    /// Operaciones con archivos; los errores se guardan en el Log y se devuelve false
    /// </summary>
    public static class Files {

        /// <summary>
        /// Any exception stops the action partway and leaves the steps already done in place; the
        /// caller sees only false and Log.Last.
        /// </summary>
        private static bool Try(Action action)
        {
            try
            {
                action();
                return true;
            }
            catch (Exception ex)
            {
                Log.Add(ex);
                return false;
            }
        }

        public static bool CreateDirectory(string path, bool clean)
        {
            return Try(() => {
                // With clean set, an existing folder and all its contents are removed first.
                // Without it, an existing folder and its files are left untouched.
                if (clean && Directory.Exists(path)) Directory.Delete(path, true);
                Directory.CreateDirectory(path);
            });
        }

        //
        // Borra un archivo o una carpeta con su contenido
        //
        public static bool Delete(string path)
        {
            return Try(() => {
                // The path is checked as a folder first. A path that is neither a folder nor a
                // file gives true, because nothing throws.
                if (Directory.Exists(path)) Directory.Delete(path, true);
                else if (File.Exists(path)) File.Delete(path);
            });
        }

        //
        // Copia el árbol de una carpeta en otra, informando de cada archivo copiado
        //
        public static bool Copy(string from, string to, Action<int, int, string> progress)
        {
            return Try(() => {
                // Every file in all subfolders is listed before copying, so the total is known for
                // progress. Empty folders are not recreated.
                string[] files = Directory.GetFiles(from, "*", SearchOption.AllDirectories);

                for (int i = 0; i < files.Length; i++)
                {
                    // Each listed path must start with from exactly, and from and to must agree on
                    // a trailing separator. For example, from C:\a and file C:\a\b\c.txt give to +
                    // \b\c.txt.
                    string dest = to + files[i].Substring(from.Length);
                    Directory.CreateDirectory(Path.GetDirectoryName(dest));
                    File.Copy(files[i], dest, true);
                    // Passes the 1-based count, the total and the destination, so the third of ten
                    // files reports 3, 10.
                    progress(i + 1, files.Length, dest);
                }
            });
        }

        //
        // Guarda un recurso incrustado en el instalador como archivo
        //
        public static bool CopyResourceFile(string resource, string dest)
        {
            return Try(() => {
                // An unknown resource name yields a null stream, so the copy fails inside Try
                // after dest has already been created empty.
                using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resource))
                using (Stream file = File.Create(dest))
                {
                    stream.CopyTo(file);
                }
            });
        }

        public static bool ExtractCAB(string cab, string dest)
        {
            // -F:* extracts every file. The trailing backslash is trimmed because a backslash just
            // before the closing quote would escape it on the command line.
            return Run("expand.exe", "\"" + cab + "\" -F:* \"" + dest.TrimEnd('\\') + "\"");
        }

        public static bool Register(string dll)
        {
            // /s suppresses regsvr32's dialogs, so a failed registration shows only as a non-zero
            // exit code.
            return Run("regsvr32.exe", "/s \"" + dll + "\"");
        }

        private static bool Run(string program, string arguments)
        {
            return Try(() => {
                var info = new ProcessStartInfo(program, arguments);
                // CreateNoWindow only takes effect when UseShellExecute is false.
                info.UseShellExecute = false;
                info.CreateNoWindow = true;

                using (Process process = Process.Start(info))
                {
                    // Blocks until the program ends, so the commands run one after another. The
                    // exception message holds the command line and the exit code.
                    process.WaitForExit();
                    if (process.ExitCode != 0)
                        throw new Exception(program + " " + arguments + ": " + process.ExitCode);
                }
            });
        }

        //
        // Carpeta de sistema de Windows, con la barra final
        //
        public static string GetSystemPath()
        {
            // The result ends with a backslash, so callers append a bare file name such as
            // ZKUninstaller.exe.
            return Environment.GetEnvironmentVariable("SystemRoot") + @"\System32\";
        }

        public static bool CreateShortcut(string folder, string name, string target, string arguments)
        {
            return Try(() => {
                // The folder is created first because the .lnk file is saved inside it.
                Directory.CreateDirectory(folder);

                var shortcut = (IWshShortcut)new WshShell().CreateShortcut(folder + @"\" + name + ".lnk");
                shortcut.TargetPath = target;
                if (arguments != null) shortcut.Arguments = arguments;
                shortcut.Save();
            });
        }
    }
}
