/*
 * Builds a wizard page that holds a single checkbox, whose text, position and look come from the
 * page's resources. Both constructors hand the parent wizard, and optionally a page type, to the
 * base page and then build the controls through Initialize. The page has no handlers of its own:
 * the main form reads the checkbox's Checked state later. Dispose releases the designer container
 * before the base page.
 */
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;


namespace Installer {
    /// <summary>
    /// Página de terminos y condiciones 
    /// </summary>   
    public class WizardPage1 : Wizard.WizardPage {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Read by the main form during installation: when checked, the server is asked for newer
        /// archive versions before extraction.
        /// </summary>
        public System.Windows.Forms.CheckBox chkUpdate;

        public WizardPage1( Wizard.WizardBase parent )
            : base(parent)
        {
            Initialize();
        }
        public WizardPage1(Wizard.WizardBase parent, Wizard.WizardPageType pageType)
            : base(parent, pageType)
        {
            Initialize();
        }

        public void Initialize()
        {
            InitializeComponent();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardPage1));
            this.chkUpdate = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // chkUpdate
            // 
            resources.ApplyResources(this.chkUpdate, "chkUpdate");
            this.chkUpdate.BackColor = System.Drawing.Color.Transparent;
            this.chkUpdate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.chkUpdate.Name = "chkUpdate";
            this.chkUpdate.UseVisualStyleBackColor = false;
            // 
            // WizardPage1
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkUpdate);
            this.Name = "WizardPage1";
            this.Controls.SetChildIndex(this.chkUpdate, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
