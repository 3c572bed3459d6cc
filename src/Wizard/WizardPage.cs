/*
 * Base of each wizard page: a hidden, fill-docked control with title and description labels at the
 * top, which adds itself to its WizardBase when built. Pages are chained through Next, set by
 * AddNext. The wizard raises DoAction on arrival, DoNext on the Next button and DoClose on Finish,
 * and State carries a page's go-or-stay answer back from DoNext.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Wizard {
    /// <summary>
    /// Página de un asistente, con su cabecera de título y descripción
    /// </summary>
    public class WizardPage : UserControl {
        private Label lblTitle = new Label();
        private Label lblDescription = new Label();

        public WizardPageType PageType { get; private set; }
        public WizardPage Next { get; private set; }
        public bool State { get; set; }

        public event EventHandler DoAction;
        public event EventHandler DoNext;
        public event EventHandler DoClose;

        public WizardPage(WizardBase parent)
            : this(parent, WizardPageType.Normal)
        {
        }

        public WizardPage(WizardBase parent, WizardPageType pageType)
        {
            PageType = pageType;
            // Starts hidden because WizardBase shows only the current page.
            Visible = false;
            Dock = DockStyle.Fill;

            lblTitle.Name = "lblTitle";
            lblTitle.Dock = DockStyle.Top;
            lblTitle.Font = new Font("Verdana", 9.75F, FontStyle.Bold);
            lblDescription.Name = "lblDescription";
            lblDescription.Dock = DockStyle.Top;
            lblDescription.Height = 60;

            // Both labels dock to the top. The title is added last, so it is docked first and sits
            // above the description.
            Controls.Add(lblDescription);
            Controls.Add(lblTitle);

            // Registers in the constructor, so every page built for a wizard joins its content
            // panel even before it has a Next.
            parent.AddPage(this);
        }

        public string TextTitle {
            get { return lblTitle.Text; }
            set { lblTitle.Text = value; }
        }

        public string TextDescription {
            get { return lblDescription.Text; }
            set { lblDescription.Text = value; }
        }

        public void AddNext(WizardPage page)
        {
            // Replaces any earlier next page. End pages need none because Finish closes the form.
            Next = page;
        }

        /// <summary>
        /// These are internal so that only the wizard raises them; pages without handlers are
        /// skipped by the null check.
        /// </summary>
        internal void RaiseAction() { DoAction?.Invoke(this, EventArgs.Empty); }
        internal void RaiseNext() { DoNext?.Invoke(this, EventArgs.Empty); }
        internal void RaiseClose() { DoClose?.Invoke(this, EventArgs.Empty); }
    }
}
