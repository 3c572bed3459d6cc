/*
 * Licence page with three code boxes, a demo check box and an error group, all placed and worded
 * from this class's resources. The fields are public so that code outside the page can read the
 * codes, the demo choice and fill lblError.
 */
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;

using ZBCommonControls;

namespace Installer {
    /// <summary>
    /// Página de la licencia de software
    /// </summary>   
    public class WizardPage3 : Wizard.WizardPage {
        public ZBTextBox txtCode1;
        public ZBTextBox txtCode2;
        public ZBTextBox txtCode3;
        public System.Windows.Forms.CheckBox chkDemo;
        public System.Windows.Forms.GroupBox groupError;
        public System.Windows.Forms.Label lblError;

        public WizardPage3(Wizard.WizardBase parent, Wizard.WizardPageType pageType)
            : base(parent, pageType)
        {
            // The base constructor runs first, so the page is already registered with its wizard
            // before these controls exist.
            InitializeComponent();
        }

        #region Código generado por el Diseñador de Windows Forms
        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardPage3));
            this.txtCode1 = new ZBCommonControls.ZBTextBox();
            this.txtCode2 = new ZBCommonControls.ZBTextBox();
            this.txtCode3 = new ZBCommonControls.ZBTextBox();
            this.chkDemo = new System.Windows.Forms.CheckBox();
            this.groupError = new System.Windows.Forms.GroupBox();
            this.lblError = new System.Windows.Forms.Label();
            this.groupError.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtCode1
            // 
            resources.ApplyResources(this.txtCode1, "txtCode1");
            this.txtCode1.Name = "txtCode1";
            // 
            // txtCode2
            // 
            resources.ApplyResources(this.txtCode2, "txtCode2");
            this.txtCode2.Name = "txtCode2";
            // 
            // txtCode3
            // 
            resources.ApplyResources(this.txtCode3, "txtCode3");
            this.txtCode3.Name = "txtCode3";
            // 
            // chkDemo
            // 
            resources.ApplyResources(this.chkDemo, "chkDemo");
            this.chkDemo.Name = "chkDemo";
            // 
            // groupError
            // 
            resources.ApplyResources(this.groupError, "groupError");
            this.groupError.Controls.Add(this.lblError);
            this.groupError.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.groupError.Name = "groupError";
            // 
            // lblError
            // 
            resources.ApplyResources(this.lblError, "lblError");
            this.lblError.Name = "lblError";
            // 
            // WizardPage3
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupError);
            this.Controls.Add(this.chkDemo);
            this.Controls.Add(this.txtCode3);
            this.Controls.Add(this.txtCode2);
            this.Controls.Add(this.txtCode1);
            this.Name = "WizardPage3";
            this.Controls.SetChildIndex(this.txtCode1, 0);
            this.Controls.SetChildIndex(this.txtCode2, 0);
            this.Controls.SetChildIndex(this.txtCode3, 0);
            this.Controls.SetChildIndex(this.chkDemo, 0);
            this.Controls.SetChildIndex(this.groupError, 0);
            this.groupError.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
