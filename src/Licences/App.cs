using System;

namespace Installer.Licences {
    /// <summary>
    /// Aplicación que se instala
    /// </summary>
    public class App {
        private string fullPath;

        public string Id { get; set; }
        public string Name { get; set; }
        public string Path { get; set; }            // Nombre de la carpeta de la aplicación
        public string CabName { get; set; }         // Nombre de su configuración y de su CAB en el servidor
        public string Executable { get; set; }

        public string FullPath {
            get { return fullPath ?? Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles) + @"\" + Path; }
            set { fullPath = value; }
        }

        public string DataPath {
            get { return FullPath + @"\Data"; }
        }
    }

    /// <summary>
    /// Aplicaciones que se pueden instalar
    /// </summary>
    public static class Apps {
        public static readonly App Enterprise = new App {
            Id = "1", Name = "Enterprise", Path = "Enterprise", CabName = "Enterprise", Executable = "Enterprise.exe"
        };
    }
}
