/*
 * Runs the installer's own entry assembly on a separate STA thread within the test process, then
 * drives its first visible form by marshalling every action onto that form's UI thread. The static
 * constructor points SystemRoot and REGSVR32_LOG into a temp scratch folder before any run starts.
 * Until polls a function every 50 ms for up to 60 seconds, and it is used to wait for the form, a
 * page or the server. Server launches a Python script that serves a folder on the port of the
 * "server" setting.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using Installer.Licences;
using Wizard;

namespace Installer.Tests {
    /// <summary>
    /// The installer started through its own Main on an STA thread, driven by its controls
    /// </summary>
    public class WizardRun : IDisposable {
        /// <summary>
        /// Up climbs parent folders from the test binaries until it reaches one that holds a
        /// "stubs" folder.
        /// </summary>
        public static readonly string Root = Up(AppDomain.CurrentDomain.BaseDirectory);
        public static readonly string Scratch = Path.Combine(Path.GetTempPath(), "installer-tests");
        public static readonly string System32 = Path.Combine(Scratch, "Windows", "System32");
        public static readonly string RegsvrLog = Path.Combine(Scratch, "regsvr32.log");

        private Thread thread;
        public Form Form;

        static WizardRun()
        {
            // Environment variables are process wide, so the installer, which runs in this same
            // process, sees these values on every run.
            Environment.SetEnvironmentVariable("SystemRoot", Path.Combine(Scratch, "Windows"));
            Environment.SetEnvironmentVariable("REGSVR32_LOG", RegsvrLog);
            Directory.CreateDirectory(Path.Combine(System32, "drivers"));   // as in every Windows
        }

        private static string Up(string folder)
        {
            // GetDirectoryName of a path with a trailing '/' returns the same folder, so the trim
            // is what lets each call climb one level.
            return Directory.Exists(Path.Combine(folder, "stubs")) ? folder : Up(Path.GetDirectoryName(folder.TrimEnd('/')));
        }

        public static string Folder()
        {
            // Each call gives a new 32-hex-digit name, so runs share no files; the folder is not
            // created here.
            return Path.Combine(Scratch, Guid.NewGuid().ToString("N"));
        }

        public WizardRun(string folder, string culture = "en-US")
        {
            // This is set before the thread starts, so the installer sees it from its first form.
            Apps.Enterprise.FullPath = folder;
            thread = new Thread(() => {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
                // ExecuteAssembly blocks this thread until the installer's Main returns, which
                // Dispose waits for with Join.
                AppDomain.CurrentDomain.ExecuteAssembly(typeof(frmMain).Assembly.Location);
            });
            // Windows Forms needs an STA thread, and the apartment can only be set before Start.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // A created handle is required before Form.Invoke can marshal calls to the form.
            Form = Until(() => Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Visible && form.IsHandleCreated));
        }

        public static T Until<T>(Func<T> get)
        {
            for (var watch = Stopwatch.StartNew(); watch.Elapsed.TotalSeconds < 60; Thread.Sleep(50))
            {
                try
                {
                    T value = get();
                    // Null, false and thrown exceptions all count as not ready yet, so a Single
                    // that fails while a page is still switching simply retries.
                    if (value != null && !value.Equals(false)) return value;
                }
                catch (Exception) { }
            }
            throw new TimeoutException();
        }

        public T Do<T>(Func<T> get) { return (T)Form.Invoke(get); }
        public void Do(Action act) { Form.Invoke(act); }

        public T Get<T>(string name) where T : Control { return Do(() => (T)Form.Controls.Find(name, true)[0]); }
        /// <summary>
        /// This expects the form's first control to hold the pages, with exactly one of them
        /// visible.
        /// </summary>
        public WizardPage Page { get { return Do(() => Form.Controls[0].Controls.Cast<WizardPage>().Single(page => page.Visible)); } }
        public string Title { get { return Do(() => Page.TextTitle); } }
        public string Description { get { return Do(() => Page.TextDescription); } }

        public void Click(string button) { Do(() => Get<Button>(button).PerformClick()); }
        public void Next() { Click("btnNext"); }
        public void Check(string box, bool value) { Do(() => Get<CheckBox>(box).Checked = value); }

        //
        // Through the pages with a demo licence, to the installation's last page
        //
        public WizardPage Install(bool update = false, string language = "English")
        {
            Do(() => Get<ComboBox>("cmbLanguage").SelectedItem = language);
            Next();
            Check("chkUpdate", update);
            Next();
            Next();
            Check("chkDemo", true);
            Next();
            // The installation continues after the last Next, so this polls until an End page
            // shows.
            return Until(() => Page.PageType == WizardPageType.End ? Page : null);
        }

        public void Dispose()
        {
            try
            {
                // Closing the form ends its message loop, so Main returns and Join can finish.
                Do(() => Form.Close());
            }
            catch (InvalidOperationException) { }   // already closed by its Finish button
            thread.Join();
        }
    }

    /// <summary>
    /// The stand-in for the vendor's server, serving a folder at the address of App.config
    /// </summary>
    public class Server : IDisposable {
        private Process process;

        public Server(string folder)
        {
            int port = new Uri(ConfigurationManager.AppSettings["server"]).Port;
            process = Process.Start(new ProcessStartInfo("python3", string.Format("\"{0}\" \"{1}\" {2}", Path.Combine(WizardRun.Root, "stubs", "server.py"), folder, port)) { UseShellExecute = false });
            // Requests fail while the script is still starting, and Until swallows those failures
            // and retries.
            WizardRun.Until(() => HTTP.Get("cabs?p=0") != "-1");
        }

        public void Dispose()
        {
            // WaitForExit ensures the process has ended before Dispose returns.
            process.Kill();
            process.WaitForExit();
        }
    }
}
