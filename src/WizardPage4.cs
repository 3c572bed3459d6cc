/*
 * Installation page with a progress bar, a text label and a BackgroundWorker, all laid out from
 * resources. The worker is exposed to code outside the page, and ProgressText lets any thread
 * update the label.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;

namespace Installer {
    /// <summary>
    /// Página de la instalación
    /// </summary>   
    public class WizardPage4 : Wizard.WizardPage {
        public System.ComponentModel.BackgroundWorker bw;
        public ZBCommonControls.ProgressBar progress;
        private System.Windows.Forms.Label lblProgress;

        /// <summary>
        /// Uses the Normal page type, so Next moves on unless a DoNext handler clears State.
        /// </summary>
        public WizardPage4( Wizard.WizardBase parent )
            : base(parent)
        {
            InitializeComponent();
        }

        //
        // Muestra el paso de la instalación en curso; puede llamarse desde otro hilo
        //
        public void ProgressText(string text)
        {
            // Invoke blocks the caller until the label is set, so texts sent from one worker
            // appear in the order they were sent.
            if (InvokeRequired)
            {
                Invoke(new Action<string>(ProgressText), text);
                return;
            }
            lblProgress.Text = text;
        }

        #region Código generado por el Diseñador de Windows Forms
        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardPage4));
            this.bw = new System.ComponentModel.BackgroundWorker();
            this.progress = new ZBCommonControls.ProgressBar();
            this.lblProgress = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // progress
            // 
            resources.ApplyResources(this.progress, "progress");
            this.progress.Enabled = false;
            this.progress.Name = "progress";
            // 
            // lblProgress
            // 
            resources.ApplyResources(this.lblProgress, "lblProgress");
            this.lblProgress.Name = "lblProgress";
            // 
            // WizardPage4
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lblProgress);
            this.Controls.Add(this.progress);
            this.Name = "WizardPage4";
            this.Controls.SetChildIndex(this.progress, 0);
            this.Controls.SetChildIndex(this.lblProgress, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
