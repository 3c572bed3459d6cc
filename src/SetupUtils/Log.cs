/*
 * Collects the exceptions caught by the setup helpers in order, so a caller that only got false
 * can read the latest cause.
 */
using System;
using System.Collections.Generic;

namespace Installer.SetupUtils {
    /// <summary>
    /// Errores ocurridos durante la instalación
    /// </summary>
    public static class Log {
        private static List<Exception> errors = new List<Exception>();

        public static void Add(Exception ex)
        {
            errors.Add(ex);
        }

        public static Exception Last {
            // Null while nothing has failed.
            get { return errors.Count > 0 ? errors[errors.Count - 1] : null; }
        }
    }
}
