using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;

namespace Installer {
    /// <summary>
    /// Página de errores durante la instalación
    /// </summary>   
    public class WizardPage98 : Wizard.WizardPage {
        public WizardPage98(Wizard.WizardBase parent, Wizard.WizardPageType pageType)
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardPage98));
            this.SuspendLayout();
            // 
            // WizardPage98
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "WizardPage98";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
