/*
 * Adds the application to Windows' list of installed programs under HKEY_LOCAL_MACHINE, with its
 * name, folder and uninstall command. Any exception, such as a lack of rights to that key, is
 * logged and gives false.
 */
using System;
using Microsoft.Win32;

using Installer.Licences;

namespace Installer.SetupUtils {
    /// <summary>
    /// Registro de la aplicación en la lista de programas instalados de Windows
    /// </summary>
    public static class UninstallRegistry {
        public const string KEY = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\";

        public static bool Install(App application)
        {
            try
            {
                // The subkey is named after application.Name, so installing again reuses and
                // overwrites the same entry.
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(KEY + application.Name))
                {
                    key.SetValue("DisplayName", application.Name);
                    key.SetValue("InstallLocation", application.FullPath);
                    // For example, Id 1 gives System32\ZKUninstaller.exe 1 followed by the folder
                    // in quotes.
                    key.SetValue("UninstallString", Files.GetSystemPath() + "ZKUninstaller.exe " + application.Id + " \"" + application.FullPath + "\"");
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Add(ex);
                return false;
            }
        }
    }
}
