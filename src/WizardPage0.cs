using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;

using ZBCommonControls;

namespace Installer {

    /// <summary>
    /// Página de bienvenida
    /// </summary>   
    public class WizardPage0 : Wizard.WizardPage {
        private System.ComponentModel.IContainer components;
        public ComboBox cmbLanguage;

        #region "Constructor"

        //
        //	Crear una nueva página que se agregará a un asistente (por defecto)
        //
        public WizardPage0( Wizard.WizardBase parent )
            : base(parent)
        {
            Initialize();
        }

        //
        //	Crear una nueva página o página final de inicio en un asistente
        //
        public WizardPage0(Wizard.WizardBase parent, Wizard.WizardPageType pageType)
            : base(parent, pageType)
        {
            Initialize();
        }

        /// <summary>
        /// Both constructors go through here, so cmbLanguage exists before the wizard or the Load
        /// handler touches it.
        /// </summary>
        public void Initialize() {
            InitializeComponent();
        }
        #endregion

        //
        // Evento de cambio de idioma
        //
        private void cmbLanguage_SelectedIndexChanged(object sender, EventArgs e) 
        {
            // This writes straight into the installer-wide language. frmMain later writes
            // Wizard.Languages.Current into DefaultSettings.ini, so the last choice here is the
            // one that gets installed.
            Wizard.Languages.Current = cmbLanguage.SelectedKey;
        }

        //
        // Evento del cargar formulario
        //
        private void WizardPage0_Load(object sender, EventArgs e)
        {
            // Obtener el idioma del instalador

            string language = Wizard.Languages.Current;
            bool exists = false;

            // Every listed language is added to the combo. The flag only records whether the
            // current code is among them.
            foreach(var lang in Wizard.Languages.List) {
                
                cmbLanguage.AddItem(lang.Name, lang.Code);

                if (lang.Code == language) exists = true;
            }

            // En caso de que no exista el idioma de la máquina, elegir inglés

            if (!exists)
            {
                // This fallback assumes "en" is one of the codes in Wizard.Languages.List.
                language = "en";
            }

            // Seleccionar el idioma en el combobox.

            cmbLanguage.SelectItem(language);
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardPage0));
            this.cmbLanguage = new ZBCommonControls.ComboBox();
            this.SuspendLayout();
            // 
            // cmbLanguage
            // 
            resources.ApplyResources(this.cmbLanguage, "cmbLanguage");
            this.cmbLanguage.Corners.BottomLeft = ((byte)(3));
            this.cmbLanguage.Corners.BottomRight = ((byte)(3));
            this.cmbLanguage.Corners.TopLeft = ((byte)(3));
            this.cmbLanguage.Corners.TopRight = ((byte)(3));
            this.cmbLanguage.DroppedDown = false;
            this.cmbLanguage.InvalidateStyles = false;
            this.cmbLanguage.MaxDropDownItems = 8;
            this.cmbLanguage.Name = "cmbLanguage";
            this.cmbLanguage.SelectedIndex = -1;
            this.cmbLanguage.SelectedItem = null;
            this.cmbLanguage.StyleDisabled = ((ZBCommonControls.StyleDropDownProperty)(resources.GetObject("cmbLanguage.StyleDisabled")));
            this.cmbLanguage.StyleError = ((ZBCommonControls.StyleDropDownProperty)(resources.GetObject("cmbLanguage.StyleError")));
            this.cmbLanguage.StyleFocused = ((ZBCommonControls.StyleDropDownProperty)(resources.GetObject("cmbLanguage.StyleFocused")));
            this.cmbLanguage.StyleNormal = ((ZBCommonControls.StyleDropDownProperty)(resources.GetObject("cmbLanguage.StyleNormal")));
            this.cmbLanguage.SelectedIndexChanged += new System.EventHandler(this.cmbLanguage_SelectedIndexChanged);
            // 
            // WizardPage0
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmbLanguage);
            this.Name = "WizardPage0";
            this.Load += new System.EventHandler(this.WizardPage0_Load);
            this.Controls.SetChildIndex(this.cmbLanguage, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
