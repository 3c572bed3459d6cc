/*
 * Wizard page where the user picks the installation folder: a text box holds the path and a button
 * opens a folder browser. The click handler opens the dialog at the current text when it names an
 * existing directory. It writes the chosen folder back only when the dialog returns OK with a
 * non-blank path, so cancelling leaves the text as it was. The main form fills and reads txtPath
 * directly rather than through this page.
 */
using System;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;

using ZBCommonControls;

namespace Installer {
    /// <summary>
    /// Página de selección de la carpeta de instalación
    /// </summary>   
    public class WizardPage2 : Wizard.WizardPage {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The main form seeds this with the application's default full path and copies it back
        /// into the application when the user moves to the next page.
        /// </summary>
        public ZBTextBox txtPath;
        private ZBCommonControls.Button btnChoose;

        public WizardPage2( Wizard.WizardBase parent )
            : base(parent)
        {
            Initialize();
        }
        public WizardPage2(Wizard.WizardBase parent, Wizard.WizardPageType pageType)
            : base(parent, pageType)
        {
            Initialize();
        }

        public void Initialize()
        {
            InitializeComponent();
        }

        //
        //	Cuando se presiona el botón de elegir, permite seleccionar la carpeta de instalación
        //
        private void btnChoose_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();

            // Directory.Exists returns false for empty or malformed text, so in that case the
            // dialog simply opens at its own default location.
            if (System.IO.Directory.Exists(txtPath.Text))
            {
                folderBrowserDialog.SelectedPath = txtPath.Text;
            }

            DialogResult dr = folderBrowserDialog.ShowDialog();

            if(!String.IsNullOrWhiteSpace(folderBrowserDialog.SelectedPath) && dr == DialogResult.OK) {
                this.txtPath.Text = folderBrowserDialog.SelectedPath;
            }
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardPage2));
            this.txtPath = new ZBCommonControls.ZBTextBox();
            this.btnChoose = new ZBCommonControls.Button();
            this.SuspendLayout();
            // 
            // txtPath
            // 
            this.txtPath.AcceptsReturn = false;
            this.txtPath.AcceptsTab = false;
            this.txtPath.Corners.BottomLeft = ((byte)(3));
            this.txtPath.Corners.BottomRight = ((byte)(3));
            this.txtPath.Corners.TopLeft = ((byte)(3));
            this.txtPath.Corners.TopRight = ((byte)(3));
            this.txtPath.DataType = ZBCommonControls.TypeAllowed.Alphanumeric;
            this.txtPath.HideWhenDisabled = false;
            this.txtPath.InvalidateStyles = false;
            resources.ApplyResources(this.txtPath, "txtPath");
            this.txtPath.MaxLength = 32767;
            this.txtPath.MultiLine = false;
            this.txtPath.Name = "txtPath";
            this.txtPath.PasswordChar = '\0';
            this.txtPath.ReadOnly = false;
            this.txtPath.ScapeChar = '\'';
            this.txtPath.ScrollBar = System.Windows.Forms.ScrollBars.None;
            this.txtPath.Separator = ZBCommonControls.DecimalCharacter.Comma;
            this.txtPath.StyleDisabled.BackColor = System.Drawing.Color.White;
            this.txtPath.StyleDisabled.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.txtPath.StyleDisabled.BorderWidth = 2;
            this.txtPath.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPath.StyleDisabled.GradientStyle = ZBCommonControls.GradientStyle.Flat;
            this.txtPath.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(180)))), ((int)(((byte)(180)))));
            this.txtPath.StyleError.BackColor = System.Drawing.Color.White;
            this.txtPath.StyleError.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.txtPath.StyleError.BorderWidth = 2;
            this.txtPath.StyleError.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPath.StyleError.GradientStyle = ZBCommonControls.GradientStyle.Flat;
            this.txtPath.StyleError.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.txtPath.StyleFocused.BackColor = System.Drawing.Color.White;
            this.txtPath.StyleFocused.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.txtPath.StyleFocused.BorderWidth = 2;
            this.txtPath.StyleFocused.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPath.StyleFocused.GradientStyle = ZBCommonControls.GradientStyle.Flat;
            this.txtPath.StyleFocused.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.txtPath.StyleNormal.BackColor = System.Drawing.Color.White;
            this.txtPath.StyleNormal.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.txtPath.StyleNormal.BorderWidth = 2;
            this.txtPath.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPath.StyleNormal.GradientStyle = ZBCommonControls.GradientStyle.Flat;
            this.txtPath.StyleNormal.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            // 
            // btnChoose
            // 
            this.btnChoose.BackgroundTexture = ((System.Drawing.Image)(resources.GetObject("btnChoose.BackgroundTexture")));
            this.btnChoose.Corners.BottomLeft = ((byte)(3));
            this.btnChoose.Corners.BottomRight = ((byte)(3));
            this.btnChoose.Corners.TopLeft = ((byte)(3));
            this.btnChoose.Corners.TopRight = ((byte)(3));
            this.btnChoose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnChoose.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnChoose.DropDownLocation = new System.Drawing.Point(0, 0);
            this.btnChoose.DropDownVisible = false;
            this.btnChoose.Icon = null;
            resources.ApplyResources(this.btnChoose, "btnChoose");
            this.btnChoose.InvalidateStyles = false;
            this.btnChoose.Name = "btnChoose";
            this.btnChoose.StyleClick.BorderColor = System.Drawing.Color.Black;
            this.btnChoose.StyleClick.BorderWidth = 0;
            this.btnChoose.StyleClick.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnChoose.StyleClick.GradientInfo.Angle = 90;
            this.btnChoose.StyleClick.GradientInfo.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(106)))), ((int)(((byte)(21)))));
            this.btnChoose.StyleClick.GradientInfo.Color2 = System.Drawing.Color.White;
            this.btnChoose.StyleClick.GradientInfo.Style = ZBCommonControls.GradientStyle.Flat;
            this.btnChoose.StyleClick.TextColor = System.Drawing.Color.White;
            this.btnChoose.StyleDisabled.BorderColor = System.Drawing.Color.Black;
            this.btnChoose.StyleDisabled.BorderWidth = 0;
            this.btnChoose.StyleDisabled.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnChoose.StyleDisabled.GradientInfo.Angle = 90;
            this.btnChoose.StyleDisabled.GradientInfo.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.btnChoose.StyleDisabled.GradientInfo.Color2 = System.Drawing.Color.White;
            this.btnChoose.StyleDisabled.GradientInfo.Style = ZBCommonControls.GradientStyle.Flat;
            this.btnChoose.StyleDisabled.TextColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(100)))), ((int)(((byte)(100)))));
            this.btnChoose.StyleFocus.BorderColor = System.Drawing.Color.Black;
            this.btnChoose.StyleFocus.BorderWidth = 0;
            this.btnChoose.StyleFocus.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnChoose.StyleFocus.GradientInfo.Angle = 90;
            this.btnChoose.StyleFocus.GradientInfo.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(149)))), ((int)(((byte)(29)))));
            this.btnChoose.StyleFocus.GradientInfo.Color2 = System.Drawing.Color.White;
            this.btnChoose.StyleFocus.GradientInfo.Style = ZBCommonControls.GradientStyle.Flat;
            this.btnChoose.StyleFocus.TextColor = System.Drawing.Color.White;
            this.btnChoose.StyleNormal.BorderColor = System.Drawing.Color.Black;
            this.btnChoose.StyleNormal.BorderWidth = 0;
            this.btnChoose.StyleNormal.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnChoose.StyleNormal.GradientInfo.Angle = 90;
            this.btnChoose.StyleNormal.GradientInfo.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(121)))), ((int)(((byte)(188)))), ((int)(((byte)(40)))));
            this.btnChoose.StyleNormal.GradientInfo.Color2 = System.Drawing.Color.White;
            this.btnChoose.StyleNormal.GradientInfo.Style = ZBCommonControls.GradientStyle.Flat;
            this.btnChoose.StyleNormal.TextColor = System.Drawing.Color.White;
            this.btnChoose.StyleOver.BorderColor = System.Drawing.Color.Black;
            this.btnChoose.StyleOver.BorderWidth = 0;
            this.btnChoose.StyleOver.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnChoose.StyleOver.GradientInfo.Angle = 90;
            this.btnChoose.StyleOver.GradientInfo.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(97)))), ((int)(((byte)(149)))), ((int)(((byte)(29)))));
            this.btnChoose.StyleOver.GradientInfo.Color2 = System.Drawing.Color.White;
            this.btnChoose.StyleOver.GradientInfo.Style = ZBCommonControls.GradientStyle.Flat;
            this.btnChoose.StyleOver.TextColor = System.Drawing.Color.White;
            this.btnChoose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnChoose.Click += new System.EventHandler(this.btnChoose_Click);
            // 
            // WizardPage2
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnChoose);
            this.Controls.Add(this.txtPath);
            this.Name = "WizardPage2";
            this.Controls.SetChildIndex(this.txtPath, 0);
            this.Controls.SetChildIndex(this.btnChoose, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
