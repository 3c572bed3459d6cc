/*
 * Keeps an application's licence as a licence.dat file inside its installation folder and asks the
 * licence server whether a code is valid. The file holds either a full code or the literal text
 * DEMO, and IsDemo compares the whole file against it, so any other content counts as a full
 * licence. Validate passes on the server's numbers through HTTP.Get, while Install and InstallDemo
 * only write the file and never ask the server.
 */
using System;
using System.IO;

namespace Installer.Licences {
    /// <summary>
    /// Licencia de una aplicación, guardada en su carpeta de instalación
    /// </summary>
    public class Licence {
        private const string DEMO = "DEMO";

        private App application;

        public Licence(App application)
        {
            this.application = application;
        }

        private string FileName {
            // FullPath is read on each access, so changing the application's folder after
            // construction also moves the licence file.
            get { return application.FullPath + @"\licence.dat"; }
        }

        public bool Exists()
        {
            return File.Exists(FileName);
        }

        public bool IsDemo()
        {
            // The whole file must equal DEMO; DEMO followed by a newline is not a demo.
            return Exists() && File.ReadAllText(FileName) == DEMO;
        }

        /// <summary>
        /// No part is trimmed or checked: ABCD, EFGH and IJKL give ABCD-EFGH-IJKL.
        /// </summary>
        public string Format(string code1, string code2, string code3)
        {
            return code1 + "-" + code2 + "-" + code3;
        }

        //
        // Respuesta del servidor al código (3: válida), o -1 si no se pudo consultar (HTTP.last_error)
        //
        public int Validate(string code, bool install)
        {
            string answer = HTTP.Get("licence?p=" + application.Id + "&c=" + Uri.EscapeDataString(code) + "&i=" + (install ? 1 : 0));
            int result;

            // -1 is HTTP.Get's failure marker, so a server that answers -1 looks the same as an
            // unreachable one.
            if (answer == "-1") return -1;
            // Any answer that is not a number becomes 0, which is neither 3 nor -1.
            return int.TryParse(answer, out result) ? result : 0;
        }

        public bool Install(string code)
        {
            return Write(code);
        }

        public bool InstallDemo()
        {
            return Write(DEMO);
        }

        private bool Write(string text)
        {
            try
            {
                // Overwrites any earlier licence. If the folder does not exist yet, the write
                // throws and gets logged.
                File.WriteAllText(FileName, text);
                return true;
            }
            catch (Exception ex)
            {
                SetupUtils.Log.Add(ex);
                return false;
            }
        }
    }
}
