/*
 * End-to-end tests that run the installer's wizard through WizardRun, which clicks, types and
 * waits on its pages, and through Server, which answers licence and update queries from a folder.
 * They cover language choice, navigation, licence outcomes, a full installation, a failing step,
 * shortcuts and updates. Apps.Enterprise.FullPath, HTTP.last_error, Log and the registry are
 * shared state, so values set in one test stay visible in the others.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

using Installer.Licences;
using Installer.SetupUtils;

namespace Installer.Tests {
    public class InstallerTests {
        /// <summary>
        /// Equals Apps.Enterprise.Name, which names the registry key, the start-menu folder and the
        /// cabinet on the server.
        /// </summary>
        private const string Name = "Enterprise";

        [Fact]
        public void StartsOnTheWelcomePageWithTheLanguages()
        {
            // Control reads go through wizard.Do, as every access to the form's controls does in
            // these tests.
            using (var wizard = new WizardRun(WizardRun.Folder()))
            {
                Assert.Equal("Enterprise installation", wizard.Do(() => wizard.Form.Text));
                Assert.IsType<WizardPage0>(wizard.Page);
                Assert.Equal(new[] { "Español", "English" }, wizard.Do(() => wizard.Get<ComboBox>("cmbLanguage").Items.Cast<string>().ToArray()));
                Assert.False(wizard.Do(() => wizard.Get<Button>("btnBack").Enabled));
            }
        }

        [Fact]
        public void ChosenLanguageGivesTheNextPagesTexts()
        {
            // German is not in the list, so the combo box falls back to English.
            using (var wizard = new WizardRun(WizardRun.Folder(), "de-DE"))
            {
                Assert.Equal("English", wizard.Do(() => wizard.Get<ComboBox>("cmbLanguage").SelectedItem));

                foreach (var language in new[] { "Español", "English" })
                {
                    wizard.Do(() => wizard.Get<ComboBox>("cmbLanguage").SelectedItem = language);
                    wizard.Next();
                    bool spanish = language == "Español";
                    Assert.Equal(spanish ? "Instalación de Enterprise" : "Enterprise installation", wizard.Title);
                    Assert.StartsWith(spanish ? "Enterprise se instalará" : "Enterprise will be installed", wizard.Description);
                    // Back returns to the welcome page so the loop can choose the other language.
                    wizard.Click("btnBack");
                }
            }
        }

        [Fact]
        public void NextAndBackGoThroughThePagesAndPage2GivesTheFolder()
        {
            // Only chosen is created, because the folder dialog can select existing folders only;
            // typed may not exist.
            string typed = WizardRun.Folder(), chosen = Path.Combine(WizardRun.Scratch, "chosen");
            Directory.CreateDirectory(chosen);
            var descriptions = new[] { "This wizard", "Enterprise will be installed", "Choose the folder where Enterprise", "Type the licence code of Enterprise" };

            using (var wizard = new WizardRun(WizardRun.Folder()))
            {
                for (int i = 1; i < 4; i++)
                {
                    // On i = 3 the wizard is still on WizardPage2, so the folder is typed just
                    // before leaving that page, which sets FullPath.
                    if (i == 3) wizard.Do(() => wizard.Get<TextBox>("txtPath").Text = typed);
                    wizard.Next();
                    Assert.Equal("WizardPage" + i, wizard.Do(() => wizard.Page.Name));
                    Assert.Equal("Enterprise installation", wizard.Title);
                    Assert.StartsWith(descriptions[i], wizard.Description);
                }
                Assert.Equal(typed, Apps.Enterprise.FullPath);

                for (int i = 2; i >= 0; i--)
                {
                    wizard.Click("btnBack");
                    Assert.Equal("WizardPage" + i, wizard.Do(() => wizard.Page.Name));
                    Assert.StartsWith(descriptions[i], wizard.Description);
                }

                // The folder chosen in the dialog of the button beside it
                wizard.Next();
                wizard.Next();
                // BeginInvoke is used because the dialog is modal and a direct click would block
                // until it closed; Until polls for the new form.
                wizard.Form.BeginInvoke(new Action(() => wizard.Get<Button>("btnChoose").PerformClick()));
                Form dialog = WizardRun.Until(() => Application.OpenForms.Cast<Form>().FirstOrDefault(form => form != wizard.Form && form.Visible));
                dialog.Invoke(new Action(() => {
                    var tree = dialog.Controls.OfType<TreeView>().Single();
                    TreeNode node = tree.Nodes[0].Nodes.Cast<TreeNode>().Single(n => n.Text == "My Computer");
                    string path = "";
                    foreach (var part in chosen.Split('/'))
                    {
                        // For /tmp/x the parts are "", tmp and x, which build /, /tmp and /tmp/x,
                        // each matched against the Tag of a child node.
                        path += part == "" ? "/" : path == "/" ? part : "/" + part;
                        node.Expand();
                        node = node.Nodes.Cast<TreeNode>().Single(n => (string)n.Tag == path);
                    }
                    tree.SelectedNode = node;
                    dialog.Controls.OfType<Button>().Single(button => button.Text == "OK").PerformClick();
                }));
                // The chosen path reaches the text box only after the dialog closes, so the test
                // waits for it.
                WizardRun.Until(() => wizard.Do(() => wizard.Get<TextBox>("txtPath").Text) == chosen);
                wizard.Next();
                Assert.Equal(chosen, Apps.Enterprise.FullPath);
            }
        }

        [Fact]
        public void LicencePageStaysOnARefusedCodeOrWithoutServer()
        {
            using (var wizard = new WizardRun(WizardRun.Folder()))
            {
                wizard.Next();
                wizard.Next();
                wizard.Next();
                foreach (var code in new[] { "txtCode1", "txtCode2", "txtCode3" })
                    wizard.Do(() => wizard.Get<TextBox>(code).Text = "ABCD");

                // No server is running, so the page stays and shows the request's error text.
                wizard.Next();
                Assert.IsType<WizardPage3>(wizard.Page);
                Assert.True(wizard.Do(() => wizard.Get<GroupBox>("groupError").Visible));
                Assert.NotEmpty(HTTP.last_error);
                Assert.Equal(HTTP.last_error, wizard.Do(() => wizard.Get<Label>("lblError").Text));

                using (new Server(WizardRun.Folder()))
                {
                    wizard.Next();
                    Assert.IsType<WizardPage3>(wizard.Page);
                    // With a server running, the same ABCD-ABCD-ABCD code is refused and the page
                    // still stays.
                    Assert.Equal("The licence code is not valid.", wizard.Do(() => wizard.Get<Label>("lblError").Text));
                }
            }
        }

        [Fact]
        public void FullLicenceInTheFolderSkipsTheLicencePage()
        {
            foreach (bool demo in new[] { false, true })
            {
                string folder = WizardRun.Folder();
                Directory.CreateDirectory(folder);
                // Set before the wizard starts so that Licence reads and writes inside this
                // folder.
                Apps.Enterprise.FullPath = folder;
                var licence = new Licence(Apps.Enterprise);
                Assert.True(demo ? licence.InstallDemo() : licence.Install("ABCD-EFGH-IJKL"));

                using (var wizard = new WizardRun(folder))
                {
                    wizard.Next();
                    wizard.Next();
                    wizard.Next();
                    // A full licence skips the licence page and installation runs on to
                    // WizardPage99; a demo licence still asks for a code.
                    Assert.IsType(demo ? typeof(WizardPage3) : typeof(WizardPage4), wizard.Page);
                    if (!demo) WizardRun.Until(() => wizard.Page is WizardPage99);
                }
            }
        }

        [Fact]
        public void InstallsTheApplicationTheLibrariesAndTheUninstaller()
        {
            string folder = WizardRun.Folder(), system = WizardRun.System32;
            // A fresh System32 with a drivers folder, and no registration log, so only this run's
            // files and registrations are checked.
            if (Directory.Exists(system)) Directory.Delete(system, true);
            Directory.CreateDirectory(Path.Combine(system, "drivers"));
            File.Delete(WizardRun.RegsvrLog);
            // A reinstallation: the folder already holds the data file that the installer brings beside it
            string data = Path.Combine(Path.GetDirectoryName(typeof(frmMain).Assembly.Location), "data.ini");
            // data.ini next to the installer holds new and the target folder holds old, to check
            // that reinstalling overwrites it.
            File.WriteAllText(data, "new");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "data.ini"), "old");

            using (var wizard = new WizardRun(folder))
            {
                Assert.IsType<WizardPage99>(wizard.Install(language: "Español"));
                Assert.Equal(100, wizard.Do(() => wizard.Get<ProgressBar>("progress").Value));
            }
            File.Delete(data);
            Assert.Equal("new", File.ReadAllText(Path.Combine(folder, "data.ini")));

            Assert.True(File.Exists(Path.Combine(folder, "Enterprise.exe")));
            Assert.True(File.Exists(Path.Combine(folder, "Tools", "Config.exe")));
            foreach (var file in new[] { "zkbase.dll", "zktypes.tlb", "drivers/zkport.sys", "grid.ocx", "office.olb", "drivers/usbkey.sys" })
                Assert.True(File.Exists(Path.Combine(system, file)), file);
            // Only grid.ocx and zkbase.dll are registered. The lines are sorted because their
            // order is not checked.
            Assert.Equal(new[] { system + "/grid.ocx", system + "/zkbase.dll" }, File.ReadAllLines(WizardRun.RegsvrLog).OrderBy(line => line));
            // Choosing Español writes Language=es.
            Assert.Equal("[Language]\r\nLanguage=es", File.ReadAllText(Path.Combine(folder, "DefaultSettings.ini")));
            // No code was typed during this run, so it ends with a demo licence.
            Assert.True(new Licence(Apps.Enterprise).IsDemo());

            using (var key = Registry.LocalMachine.OpenSubKey(UninstallRegistry.KEY + Name))
            {
                Assert.Equal(Name, key.GetValue("DisplayName"));
                Assert.Equal(folder, key.GetValue("InstallLocation"));
                Assert.Equal(SetupUtils.Files.GetSystemPath() + "ZKUninstaller.exe 1 \"" + folder + "\"", key.GetValue("UninstallString"));
            }
            Assert.False(Directory.Exists(Path.Combine(Path.GetTempPath(), Name)));
        }

        [Fact]
        public void FailedStepEndsOnTheFailurePageWithItsMessage()
        {
            string file = WizardRun.Folder();
            Directory.CreateDirectory(WizardRun.Scratch);
            // A file named like the scratch folder makes the install folder under it impossible to
            // create, so the first step fails.
            File.WriteAllText(file, "");

            using (var wizard = new WizardRun(Path.Combine(file, Name)))
            {
                Assert.IsType<WizardPage98>(wizard.Install());
                Assert.StartsWith("The installation of Enterprise failed:", wizard.Description);
                // The failure page ends with the last logged exception's message.
                Assert.EndsWith(Log.Last.Message, wizard.Description);
            }
        }

        [Fact]
        public void FinishCreatesTheShortcutsThatAreChecked()
        {
            string menu = Environment.GetFolderPath(Environment.SpecialFolder.CommonStartMenu) + @"\" + Name + @"\";
            string[] others = {
                Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + @"\Enterprise.lnk",
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Microsoft\Internet Explorer\Quick Launch\Enterprise.lnk",
                Environment.GetFolderPath(Environment.SpecialFolder.Favorites) + @"\Links\Enterprise.lnk"
            };

            foreach (bool chosen in new[] { true, false })
            {
                string folder = WizardRun.Folder();
                // Deleted first so that each file's presence reflects only this round.
                foreach (var file in others) File.Delete(file);

                using (var wizard = new WizardRun(folder))
                {
                    Assert.IsType<WizardPage99>(wizard.Install());
                    foreach (var box in new[] { "chkPrograms", "chkDesktop", "chkQuickLaunch" }) wizard.Check(box, chosen);
                    wizard.Next();
                }

                foreach (var file in others) Assert.Equal(chosen, File.Exists(file));
                Assert.Equal(chosen, File.Exists(menu + "Enterprise.lnk"));
                if (chosen)
                {
                    // The shortcut file holds the target and then the arguments, one per line, so
                    // empty arguments leave a blank line.
                    Assert.Equal(folder + @"\Enterprise.exe" + "\n\n", File.ReadAllText(menu + "Enterprise.lnk"));
                    Assert.Equal(folder + @"\Tools\Config.exe" + "\n/config\n", File.ReadAllText(menu + "Enterprise configuration.lnk"));
                    Assert.Equal(SetupUtils.Files.GetSystemPath() + "ZKUninstaller.exe\n1 \"" + folder + "\"\n", File.ReadAllText(menu + "Uninstall.lnk"));
                    // Removed so that the unchecked round starts with no menu folder.
                    Directory.Delete(menu, true);
                }
            }
        }

        [Fact]
        public void UpdatesInstallTheServersCabinetOnlyWhenNewer()
        {
            foreach (var server in new[] { "newer", "older", "stopped" })
            {
                // The cabinet sits under the application Id, 1, and the application's name.
                string folder = WizardRun.Folder(), cabs = WizardRun.Folder(), cab = Path.Combine(cabs, "1", Name);
                Directory.CreateDirectory(Path.GetDirectoryName(cab));
                File.Copy(Path.Combine(WizardRun.Root, "tests", "update.cab"), cab);
                // older gets an old write time and the other cases get the current time, so only a
                // newer cabinet should be installed.
                File.SetLastWriteTimeUtc(cab, server == "older" ? new DateTime(2020, 1, 1) : DateTime.UtcNow);

                // A null resource in using is allowed and simply disposes nothing, so stopped runs
                // with no server.
                using (server == "stopped" ? null : new Server(cabs))
                using (var wizard = new WizardRun(folder))
                    Assert.IsType<WizardPage99>(wizard.Install(update: true));

                // Only a newer cabinet replaces the placeholder executable. Installation still
                // reaches WizardPage99 when the server is older or unreachable.
                Assert.Equal(server == "newer" ? "Enterprise.exe updated" : "Enterprise.exe placeholder", File.ReadAllText(Path.Combine(folder, "Enterprise.exe")).Trim());
            }
        }
    }
}
