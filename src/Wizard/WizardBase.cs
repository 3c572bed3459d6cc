/*
 * Hosts the wizard pages in one form. Each WizardPage registers itself through AddPage into the
 * content panel, and ShowPage makes one of them visible at a time. A forward move pushes the page
 * being left onto a history stack and Back pops it, so Back retraces the path actually taken. On
 * Next, the DoNext handlers of the current page decide through State whether the wizard moves to
 * Next. On an End page the button closes the form instead.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Wizard {
    /// <summary>
    /// Ventana de un asistente: muestra sus páginas una a una, con los botones Atrás y Siguiente
    /// </summary>
    public class WizardBase : Form {
        private List<WizardPage> pages = new List<WizardPage>();
        /// <summary>
        /// Only forward moves push; a page reached through Back is not pushed again.
        /// </summary>
        private Stack<WizardPage> history = new Stack<WizardPage>();
        private WizardPage current;

        private Panel content = new Panel();
        private Button btnBack = new Button();
        private Button btnNext = new Button();

        public WizardBase()
        {
            // The bar docks to the bottom 40 pixels and the content panel fills the rest.
            var bar = new Panel();
            bar.Dock = DockStyle.Bottom;
            bar.Height = 40;
            btnBack.Name = "btnBack";
            btnBack.Text = "< Back";
            btnBack.SetBounds(130, 8, 75, 23);
            btnBack.Click += new EventHandler(btnBack_Click);
            btnNext.Name = "btnNext";
            // Its text is set in ShowPage from the page type.
            btnNext.SetBounds(210, 8, 75, 23);
            btnNext.Click += new EventHandler(btnNext_Click);
            bar.Controls.Add(btnBack);
            bar.Controls.Add(btnNext);

            content.Dock = DockStyle.Fill;
            Controls.Add(content);
            Controls.Add(bar);
        }

        internal void AddPage(WizardPage page)
        {
            pages.Add(page);
            content.Controls.Add(page);
        }

        //
        // Muestra la página inicial
        //
        public void Start()
        {
            // A Begin page must have been added before Start. If there are several, Find picks the
            // first one added.
            ShowPage(pages.Find(page => page.PageType == WizardPageType.Begin), true);
        }

        //
        // Muestra una página y lanza su acción; puede llamarse desde otro hilo
        //
        public void MovePage(WizardPage page)
        {
            // Always counts as a forward move, so the page being left goes onto history.
            ShowPage(page, true);
        }

        private void ShowPage(WizardPage page, bool forward)
        {
            // Invoke blocks, so a worker thread that calls MovePage waits until the page is shown
            // and its DoAction handlers have returned.
            if (InvokeRequired)
            {
                Invoke(new Action<WizardPage, bool>(ShowPage), page, forward);
                return;
            }

            if (current != null)
            {
                if (forward) history.Push(current);
                current.Visible = false;
            }

            current = page;
            current.Visible = true;
            // Back is disabled only on Begin pages; every other page has a history entry when it
            // is reached forward from the start.
            btnBack.Enabled = page.PageType != WizardPageType.Begin;
            btnNext.Text = page.PageType == WizardPageType.End ? "Finish" : "Next >";

            // DoAction also runs when a page is reached through Back, so its handlers repeat on
            // every visit.
            page.RaiseAction();
        }

        private void btnBack_Click(object sender, EventArgs e)
        {
            ShowPage(history.Pop(), false);
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            if (current.PageType == WizardPageType.End)
            {
                current.RaiseClose();
                Close();
                return;
            }

            // Begin and Normal pages move on by default and Action pages stay; a DoNext handler
            // can set State either way.
            current.State = current.PageType != WizardPageType.Action;
            current.RaiseNext();

            // A handler that moves the wizard itself must leave State false, or the wizard moves
            // again to Next.
            if (current.State) MovePage(current.Next);
        }
    }
}
