using System;
using System.Configuration;
using System.Net;

namespace Installer.Licences {
    /// <summary>
    /// Peticiones al servidor de licencias y actualizaciones
    /// </summary>
    public static class HTTP {
        public static string last_error = "";

        private static string Server {
            get { return ConfigurationManager.AppSettings["server"]; }
        }

        //
        // Respuesta del servidor a la consulta, o "-1" si falla
        //
        public static string Get(string query)
        {
            try
            {
                using (var client = new WebClient())
                    return client.DownloadString(Server + query);
            }
            catch (Exception ex)
            {
                last_error = ex.Message;
                return "-1";
            }
        }

        //
        // Descarga el CAB del servidor en path + cabName
        //
        public static bool DownloadCAB(string path, string cabName)
        {
            try
            {
                using (var client = new WebClient())
                    client.DownloadFile(Server + "cab?f=" + Uri.EscapeDataString(cabName), path + cabName);
                return true;
            }
            catch (Exception ex)
            {
                last_error = ex.Message;
                SetupUtils.Log.Add(ex);
                return false;
            }
        }
    }
}
