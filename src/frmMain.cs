/*
 * Runs the installer wizard: it creates the pages, chains them into a sequence and reacts to page
 * events to validate a licence, install files in the background and create shortcuts. The
 * constructor picks the application, builds the pages and, once, routes the folder page either to
 * the licence page or straight to installation, depending on whether a non-demo licence already
 * exists. Installation runs on page4's background worker and carries one failure flag through most
 * steps, so after a failure the guarded steps are skipped and the wizard ends on the error page
 * instead of the finished page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

using System.Resources;
using System.IO;

using Wizard;
using Installer.Resources;

namespace Installer
{
    public class frmMain : WizardBase {

        /// <summary>
        /// Shared by every handler: its FullPath is seeded into page2, taken back from page2 on
        /// Next, and read again before the uninstall data is written.
        /// </summary>
        public Licences.App application;

        /// <summary>
        /// Built from application once it is chosen, and used both for routing at construction and
        /// for validation and installation later.
        /// </summary>
        private Licences.Licence licence;

        private WizardPage0     page0;
        private WizardPage1     page1;
        private WizardPage2     page2;
        private WizardPage3     page3;
        private WizardPage4     page4;
        private WizardPage98    page98;
        private WizardPage99    page99;

        // Necesaria para el diseñador.

        private System.ComponentModel.IContainer components;

        public frmMain()
        {

            //
            // Necesario para admitir el Diseñador de Windows Forms
            //
            InitializeComponent();

            // Must run before the title and the licence are set up, because both read application.
            InitializeApplication();

            this.Text = String.Format(Texts.title, application.Name);

            // page98 and page99 are both End pages, but only page99 is chained after page4; page98
            // is reached only through MovePage when installation fails.
            page0 = new WizardPage0(this, WizardPageType.Begin);
            page1 = new WizardPage1(this);
            page2 = new WizardPage2(this);
            page3 = new WizardPage3(this, WizardPageType.Action);
            page4 = new WizardPage4(this);
            page98 = new WizardPage98(this, WizardPageType.End);
            page99 = new WizardPage99(this, WizardPageType.End);

            // Whether a licence exists and is not a demo is checked here, once, so page2's
            // successor stays fixed for the life of the form.
            licence = new Licences.Licence(application);

            page2.txtPath.Text = application.FullPath;

            page0.AddNext(page1);
            page1.AddNext(page2);
            
            // Modificamos el flujo de la aplicación en función de si en el directorio de instalacion
            // existe una licencia que no sea de demostración.

            page2.AddNext(licence.Exists() && !licence.IsDemo() ? (WizardPage)page4 : page3);

            page3.AddNext(page4);
            page4.AddNext(page99);

            // Eventos de las próximas páginas.

            page1.DoAction += new EventHandler(page1_action);

            page2.DoAction += new EventHandler(page2_action);
            page2.DoNext   += new EventHandler(page2_next);

            page3.DoAction += new EventHandler(page3_action);
            page3.DoNext += new EventHandler(page3_next);

            page4.DoAction += new EventHandler(page4_action);

            page98.DoAction += new EventHandler(page98_action);

            page99.DoAction += new EventHandler(page99_action);
            page99.DoClose += new EventHandler(page99_close);

            // Called last, after every page is linked and every handler is attached.
            Start();

            return;

        }

        //
        // Inicialización de la aplicación
        //
        private void InitializeApplication()
        {
            // Every resource name (through CabName), path and title used later is derived from
            // this one application object.
            application = Licences.Apps.Enterprise;
        }

        //
        // Eventos de WizardPage1
        //
        private void page1_action(object sender, EventArgs e)
        {
            // Re-applies the title and description each time the page is shown, with the
            // application name filled in.
            ResetText(page1);
        }

        //
        // Eventos de WizardPage2
        //
        private void page2_action(object sender, EventArgs e)
        {
            ResetText(page2);
        }

        private void page2_next(object sender, EventArgs e)
        {
            application.FullPath = page2.txtPath.Text;
        }

        //
        // Eventos de WizardPage3: Licencia de software
        //
        private void page3_action(object sender, EventArgs e)
        {
            ResetText(page3);
            // Hides any error left over from an earlier failed attempt when the page is shown
            // again.
            page3.groupError.Visible = false;
        }

        /// <summary>
        /// State becomes true only for a demo install or when Validate returns 3; every other
        /// result shows an error and leaves State as it was.
        /// </summary>
        private void page3_next(object sender, EventArgs e)
        {
            page3.groupError.Visible = false;
            
            if (!page3.chkDemo.Checked)
            {
                // Joins the three code boxes with dashes; for example, AB12, CD34 and EF56 become
                // AB12-CD34-EF56.
                string format = page3.txtCode1.Text + "-" + page3.txtCode2.Text + "-" + page3.txtCode3.Text;

                switch (licence.Validate(format, true))
                {
                    // -1 shows the last error text recorded by the HTTP helper, 2 has its own
                    // message, and any other value except 3 falls to the default message.
                    case -1:

                        page3.groupError.Visible = true;
                        page3.lblError.Text      = Licences.HTTP.last_error;

                        break;
                    case 2:

                        page3.groupError.Visible = true;
                        page3.lblError.Text      = Texts.licence_error_2;

                        break;
                    case 3:

                        page3.State = true;

                        break;
                    default:

                        page3.groupError.Visible = true;
                        page3.lblError.Text      = Texts.licence_error_0;

                        break;
                }

                // Leaves before the demo branch's State assignment, so a failed validation cannot
                // mark the page as done.
                return;
            }

            page3.State = true;
        }

        //
        // Eventos de WizardPage4: Instalación
        //
        private void page4_action(object sender, EventArgs e)
        {
            ResetText(page4);
            
            // installation runs on the worker thread, and from there it updates page4's progress
            // and calls MovePage.
            page4.bw.DoWork += new System.ComponentModel.DoWorkEventHandler(installation);
            page4.bw.RunWorkerAsync();
        }

        //
        // Eventos de WizardPage98: Errores durante la instalación
        //
        private void page98_action(object sender, EventArgs e)
        {
            ResetText(page98);
            // ResetText runs first, so the error is appended to a fresh description instead of
            // piling up on repeated visits.
            page98.TextDescription += "\n \n" + SetupUtils.Log.Last.Message;
        }

        //
        // Eventos de WizardPage99: Instalación finalizada
        //
        private void page99_action(object sender, EventArgs e)
        {
            ResetText(page99);
        }
        private void page99_close(object sender, EventArgs e)
        {
            // Configuración del escritorio, menú de programas y inicio rápido

            if (page99.chkPrograms.Checked)
            {
                // Start-menu folder named after the application, under the all-users start menu.
                string path = Environment.GetFolderPath(Environment.SpecialFolder.CommonStartMenu) + @"\" + application.Name;

                SetupUtils.Files.CreateDirectory(path, false);

                SetupUtils.Files.CreateShortcut(path, application.Name, application.FullPath + @"\" + application.Executable, null);

                // Accesos directos de la aplicación

                int i = 1;
                // Extra shortcuts come from the Info resources as Shortcut1, Shortcut2 and so on,
                // each with matching Name and Arguments entries; the loop stops at the first
                // missing index, so with Shortcut1 and Shortcut3 but no Shortcut2 only the first
                // is created.
                var info = new ResourceManager("Installer.Configuration." + application.CabName + ".Info", Assembly.GetEntryAssembly());

                while (info.GetString("Shortcut" + i) != null)
                {
                    SetupUtils.Files.CreateShortcut(path, info.GetString("Shortcut" + i + "Name"), application.FullPath + @"\" + info.GetString("Shortcut" + i), info.GetString("Shortcut" + i + "Arguments"));
                    i++;
                }
                // Desinstalador

                SetupUtils.Files.CreateShortcut(path, "Uninstall", SetupUtils.Files.GetSystemPath() + "ZKUninstaller.exe", application.Id + " \"" + application.FullPath + "\"");
            }

            if (page99.chkDesktop.Checked)
            {
                SetupUtils.Files.CreateShortcut(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), application.Name, application.FullPath + @"\" + application.Executable, null);
            }

            if (page99.chkQuickLaunch.Checked)
            {
                // The quick-launch option creates two shortcuts: one in the quick-launch folder
                // and one in the favourites Links folder.
                SetupUtils.Files.CreateShortcut(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Microsoft\Internet Explorer\Quick Launch", application.Name, application.FullPath + @"\" + application.Executable, null);
                SetupUtils.Files.CreateShortcut(Environment.GetFolderPath(Environment.SpecialFolder.Favorites) + @"\Links", application.Name, application.FullPath + @"\" + application.Executable, null);
            }
        }

        private void installation(object sender, System.ComponentModel.DoWorkEventArgs args)
        {

            page4.progress.Enabled = true;
            page4.progress.Percentage = 0;

            // true means failure; helpers return true on success, hence the negation, and each
            // later step checks !result before it runs.
            bool result = false;

            // Obtenemos los paths de las aplicaciones y las carpetas temporales

            string proc_path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\";

            string install_path = application.FullPath + @"\";
            string data_path    = application.DataPath + @"\";
            // Temporary folder under the system temp path, named after application.Path; cab_path
            // is its extract subfolder.
            string temp_path    = Path.GetTempPath() + application.Path + @"\";
            string cab_path     = temp_path + "extract\\";
            string system_path  = SetupUtils.Files.GetSystemPath();

            // Creamos las carpetas temporales

            if (!result) result = !SetupUtils.Files.CreateDirectory(temp_path, true);
            if (!result) result = !SetupUtils.Files.CreateDirectory(cab_path, true);

            // Copiamos el CAB de OBMEVAN al directorio temporal.
            if (!result)
            {
                // Embedded archives are copied to the fixed names 101.cab, 102.cab and 103.cab,
                // which the update and extraction steps then address by number.
                result = !SetupUtils.Files.CopyResourceFile("Installer.Configuration.Libraries.librerias_zk.cab", temp_path + "101.cab");

                page4.progress.Percentage = 5;
            }

            // Copiamos el CAB de librerias al directorio temporal
            if (!result)
            {
                result = !SetupUtils.Files.CopyResourceFile("Installer.Configuration.Libraries.librerias.cab", temp_path + "102.cab");

                page4.progress.Percentage = 10;
            }

            // Copiamos el CAB de la aplicación al directorio temporal.
            if (!result)
            {
                result = !SetupUtils.Files.CopyResourceFile("Installer.Configuration." + application.CabName + ".application.cab", temp_path + "103.cab");

                page4.progress.Percentage = 15;
            }

            // Comprobamos si hay alguna actualizacion de los archivos CAB y los descargamos del servidor.

            if (page1.chkUpdate.Checked)
            {
                page4.ProgressText(Texts.progress_search_updates);

                // The server is queried whenever updates are checked, even after a failure; only
                // the downloads below test result.
                string cabs = Licences.HTTP.Get("cabs?p=" + application.Id);

                // 42 characters are needed because UpdateCAB reads three 14-digit versions at
                // offsets 0, 14 and 28; "-1" and an empty reply are rejected first.
                if (!result && cabs != "-1" && cabs != "" && cabs.Length >= 42)
                {
                    page4.ProgressText(Texts.progress_download_updates);

                    if (!result)
                    {
                        page4.progress.Percentage = 20;
                        result = !UpdateCAB(cabs, 1, temp_path);
                    }

                    if (!result)
                    {
                        page4.progress.Percentage = 25;
                        result = !UpdateCAB(cabs, 2, temp_path);
                    }

                    if (!result)
                    {
                        page4.progress.Percentage = 30;
                        // The third archive is downloaded under the application's CabName and
                        // renamed to 103.cab inside UpdateCAB.
                        result = !UpdateCAB(cabs, 3, temp_path, application.CabName);
                    }
                }
            }

            // Extraer el CAB de OBMEVAN y el de las librerias

            List<string> list_dll = new List<string>();

            page4.ProgressText(Texts.progress_extract);

            // Only 101.cab and 102.cab are extracted here; 103.cab is extracted later into the
            // same folder, after it has been recreated.
            if (!result)
            {
                page4.progress.Percentage = 40;

                result = !SetupUtils.Files.ExtractCAB(temp_path + "101.cab", cab_path);
            }

            if (!result)
            {
                page4.progress.Percentage = 50;
                result = !SetupUtils.Files.ExtractCAB(temp_path + "102.cab", cab_path);
            }

            // Copiamos los archivos en las carpetas correspondientes.

            try
            {
                // Runs regardless of result; any exception in the listing or the loops is logged
                // and turns result into a failure.
                DirectoryInfo dir = new DirectoryInfo(cab_path);
                FileInfo[] archivos = dir.GetFiles("*", SearchOption.AllDirectories);

                foreach (FileInfo file in archivos)
                {
                    string dest;

                    // .ocx and .dll files go to the system path and are queued for registration;
                    // their underscore-suffixed forms go there with the suffix removed and are not
                    // registered; .sys files go to the drivers subfolder; anything else goes to
                    // the system path.
                    switch (file.Extension)
                    {
                        case ".ocx":
                        case ".dll":

                            dest = system_path + file.Name;

                            list_dll.Add(dest);   // Guardamos la DLL para después registrarla
                            break;

                        case ".ocx_":
                        case ".dll_":
                        case ".tlb_":
                        case ".olb_":

                            // Drops the final character, so "name.dll_" becomes "name.dll".
                            dest = system_path + file.Name.Substring(0, file.Name.Length - 1);
                            break;

                        case ".sys":

                            dest = system_path + @"drivers\" + file.Name;
                            break;
                        default:

                            dest = system_path + file.Name;
                            break;
                    }

                    page4.ProgressText(string.Format(Texts.progress_copy_dll, dest));

                    try
                    {
                        // The existing target is deleted first because FileInfo.MoveTo throws when
                        // the destination already exists.
                        SetupUtils.Files.Delete(dest);
                        file.MoveTo(dest);
                    }
                    catch (Exception ex)
                    {
                        // A failed move marks the installation as failed, but the loop goes on
                        // with the remaining files and registration still runs.
                        SetupUtils.Log.Add(ex);
                        result = true;
                    }
                }

                // Registramos las librerias

                foreach (var dll in list_dll)
                {
                    page4.ProgressText(string.Format(Texts.progress_register_dll, dll));

                    SetupUtils.Files.Register(dll);
                }
            }
            catch (Exception ex)
            {
                SetupUtils.Log.Add(ex);
                result = true;
            }

            // Creamos las carpetas de instalación de la aplicación, si no existen
            if (!result) result = !SetupUtils.Files.CreateDirectory(data_path, false);
            if (!result) result = !SetupUtils.Files.CreateDirectory(install_path, false);
            // cab_path is reused as the extraction folder for the application archive.
            if (!result) result = !SetupUtils.Files.CreateDirectory(cab_path, true);

            // Extraemos el CAB de la aplicación en la carpeta de instalación definitiva.
            if (!result)
            {
                page4.progress.Percentage = 60;
                page4.ProgressText(Texts.progress_extract);
                result = !SetupUtils.Files.ExtractCAB(temp_path + "103.cab", cab_path);
            }

            // Copiamos los archivos en las carpetas correspondientes.

            if (!result)
            {
                // Copy reports each file to Progress_CopyFiles, which maps the copy onto the
                // 70–95% range.
                result = !SetupUtils.Files.Copy(cab_path, install_path, Progress_CopyFiles);
            }

            // Copiamos los ficheros de la aplicación que sean incluidos en el propio instalador: data.ini y fondo.jpg

            if (!result)
            {
                // Optional files placed next to the installer executable overwrite any copies
                // already in the install folder.
                if (File.Exists(proc_path + "data.ini"))
                    File.Copy(proc_path + "data.ini", install_path + "data.ini", true);
            }

            if (!result)
            {
                if (File.Exists(proc_path + "fondo.jpg"))
                    File.Copy(proc_path + "fondo.jpg", install_path + "fondo.jpg", true);
            }
            
            // Escribir el idioma por defecto en el DefaultSettings.

            if (!result)
            {
                // Records the language chosen on the welcome page as an INI section with a single
                // Language key.
                string strLanguages = "[Language]\r\n" +
                                      "Language=" + Wizard.Languages.Current;
                                                
                File.WriteAllText(install_path + "\\DefaultSettings.ini", strLanguages);
            }


            // Instalar la licencia
            if (!result)
            {
                // A licence code is built from the three code boxes, or the demo licence is
                // installed when the demo box is checked.
                if (!page3.chkDemo.Checked)
                {
                    result = !licence.Install(licence.Format(page3.txtCode1.Text, page3.txtCode2.Text, page3.txtCode3.Text));
                }
                else
                {
                    result = !licence.InstallDemo();
                }

                // Guardamos los datos de la aplicación en el registro, para proceder
                // a su desinstalación.

                application.FullPath = page2.txtPath.Text;

                // Escribir en el registro de Windows la localización de la aplicación
                SetupUtils.UninstallRegistry.Install(application);
            }

            // Borramos directorio temporal
            SetupUtils.Files.Delete(temp_path);

            page4.progress.Percentage = 100;

            // The end page depends only on the accumulated flag: page98 shows the last logged
            // error, page99 offers shortcuts.
            if (result)
            {
                MovePage(page98);
            }
            else
            {
                MovePage(page99);
            }
        }

        /// <summary>
        /// Reloads the description from the page's own resources each time, which drops any text
        /// appended earlier; the resource string must hold a {0} slot for the application name.
        /// </summary>
        private void ResetText(WizardPage page)
        {
            // Resetear título y la descripción
            page.TextTitle = String.Format(Texts.title, application.Name);
            ResourceManager resources = new System.ComponentModel.ComponentResourceManager(page.GetType());
            page.TextDescription = string.Format(resources.GetString("$this.TextDescription"), application.Name);
        }

        /// <summary>
        /// Reads from the per-application Info resources; GetString returns null when the name is
        /// missing.
        /// </summary>
        private string ResourceString(string name)
        {
            ResourceManager res = new ResourceManager("Installer.Configuration." + application.CabName + ".Info", Assembly.GetEntryAssembly());
            return res.GetString(name);
        }
        /// <summary>
        /// Slot id selects characters (id-1)*14 to (id-1)*14+13 of the server reply, so id 2 reads
        /// characters 14–27. The archive is downloaded only when that number exceeds VersionCab{id}
        /// in the resources; a missing resource converts to 0. Returns true when no download is
        /// needed. A custom cabName download replaces the default 10{id}.cab file.
        /// </summary>
        private bool UpdateCAB(string cabs, int id, string path, string cabName = null)
        {
            bool error = false;

            // Comprobar si hay alguna actualización de los cab utilizados

            long version = Convert.ToInt64(cabs.Substring((id - 1) * 14, 14));

            if (version > Convert.ToInt64(ResourceString("VersionCab" + id)))
            {
                string defaultCabName = "10" + id + ".cab";
                if (string.IsNullOrEmpty(cabName)) cabName = defaultCabName;

                error = !Licences.HTTP.DownloadCAB(path, cabName);
                if (!error && cabName != defaultCabName)
                {
                    File.Delete(path + defaultCabName);
                    File.Move(path + cabName, path + defaultCabName);
                }
            }

            return (!error);
        }

        private void Progress_CopyFiles(int step, int total, string file)
        {
            // Maps copy progress onto 70–95%; for example, step 2 of 10 gives 70 + 2.5 × 2 = 75.
            page4.progress.Percentage = 70 + 25f / total * step;
            page4.ProgressText(string.Format(Texts.progress_copy_file, file));
        }

        //
        // Métodos de ciclo de vida
        //

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Código generado por el Diseñador de Windows Forms
        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.SuspendLayout();
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 300);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMain";
            this.Text = "Installer";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
