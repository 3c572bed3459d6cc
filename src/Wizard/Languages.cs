using System.Globalization;
using System.Threading;

namespace Wizard {
    /// <summary>
    /// Idioma del asistente
    /// </summary>
    public class Language {
        public string Name { get; set; }
        public string Code { get; set; }
    }

    /// <summary>
    /// Idiomas disponibles y el idioma en uso
    /// </summary>
    public static class Languages {
        public static readonly Language[] List = {
            new Language { Name = "Español", Code = "es" },
            new Language { Name = "English", Code = "en" }
        };

        //
        // Código del idioma en uso; al cambiarlo, cambia el de este hilo y el de los que se creen después
        //
        public static string Current {
            get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName; }
            set { CultureInfo.DefaultThreadCurrentUICulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo(value); }
        }
    }
}
