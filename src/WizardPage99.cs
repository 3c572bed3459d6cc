/*
 * Final page with three shortcut check boxes built from resources. They are public so that the
 * code handling Finish can read which shortcuts to create.
 */
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;

namespace Installer {
    /// <summary>
    /// Página de instalación finalizada
    /// </summary>   
    public class WizardPage99 : Wizard.WizardPage {
        public System.Windows.Forms.CheckBox chkPrograms;
        public System.Windows.Forms.CheckBox chkDesktop;
        public System.Windows.Forms.CheckBox chkQuickLaunch;

        /// <summary>
        /// The page type comes from the caller; as an End page, its button becomes Finish.
        /// </summary>
        public WizardPage99(Wizard.WizardBase parent, Wizard.WizardPageType pageType)
            : base(parent, pageType)
        {
            InitializeComponent();
        }

        #region Código generado por el Diseñador de Windows Forms
        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardPage99));
            this.chkPrograms = new System.Windows.Forms.CheckBox();
            this.chkDesktop = new System.Windows.Forms.CheckBox();
            this.chkQuickLaunch = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // chkPrograms
            // 
            resources.ApplyResources(this.chkPrograms, "chkPrograms");
            this.chkPrograms.Name = "chkPrograms";
            // 
            // chkDesktop
            // 
            resources.ApplyResources(this.chkDesktop, "chkDesktop");
            this.chkDesktop.Name = "chkDesktop";
            // 
            // chkQuickLaunch
            // 
            resources.ApplyResources(this.chkQuickLaunch, "chkQuickLaunch");
            this.chkQuickLaunch.Name = "chkQuickLaunch";
            // 
            // WizardPage99
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkQuickLaunch);
            this.Controls.Add(this.chkDesktop);
            this.Controls.Add(this.chkPrograms);
            this.Name = "WizardPage99";
            this.Controls.SetChildIndex(this.chkPrograms, 0);
            this.Controls.SetChildIndex(this.chkDesktop, 0);
            this.Controls.SetChildIndex(this.chkQuickLaunch, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
