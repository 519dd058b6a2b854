/*
 * Shows a modal choice of signature methods. When the form is first shown it rebuilds one item
 * control for each entry of lMetodPodpisu that is active and valid today, stacks them down a
 * scrolling panel, and updates the count label and the empty-list panel. The caller must assign
 * lMetodPodpisu before showing the form, and after an OK result reads metodaPodpisu, which scans
 * the item controls for the one marked Wybrany.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SYVAFEN.UZAL.MP
{
    public partial class oknoWybor : Form
    {
        public List<MetodaPodpisu> lMetodPodpisu;

        /// <summary>
        /// Yields null when no item is marked, for example after a click on empty panel space.
        /// </summary>
        public MetodaPodpisu metodaPodpisu
        {
            get
            {
                foreach (ListViewItem control in panelMetodyPodpisuLista.Controls)
                {
                    if (control.Wybrany) return control.metodaPodpisu;
                }
                return null;
            }
        }

        private void PrzygotujListeKontrolekMetodPodpisu()
        {
            try
            {
                // PrzygotujListe also resets the cursor in its finally block, so the wait cursor
                // clears even when it throws.
                Cursor = Cursors.WaitCursor;
                PrzygotujListe();
                Cursor = Cursors.Default;
            }
            catch (Exception ex)
            {
                string.Format("Metoda  metodaPodpisów błąd '{0}' .", ex.Message);
            }
        }

        public oknoWybor()
        {
            InitializeComponent();
            // Overrides the Manual start position set by the designer.
            StartPosition = FormStartPosition.CenterParent;
        }

        private void oknometodaPodpisu_Shown(object sender, EventArgs e)
        {
            PrzygotujListeKontrolekMetodPodpisu();
            panelMetodyPodpisu.BringToFront();
            panelMetodyPodpisuLista.BringToFront();
        }
        
        private void panelMetodyPodpisuLista_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem metodaPodpisuCont in panelMetodyPodpisuLista.Controls)
            {
                metodaPodpisuCont.Wybrany = false;
            }
        }

        private void PrzygotujListe()
        {
            try
            {
                // Controls is copied first because removing items while enumerating the live
                // collection would break the loop.
                ArrayList taskItems = new ArrayList(panelMetodyPodpisuLista.Controls);
                foreach (Control item in taskItems)
                {
                    panelMetodyPodpisuLista.Controls.Remove(item);
                    item.Dispose();
                }

                foreach (MetodaPodpisu metodaPodpisu in lMetodPodpisu)
                {
                    if (metodaPodpisu.Aktywna)
                    {
                        // Dates are cut to the day, so the time of day is ignored; a method whose
                        // DataDo is today stays listed until midnight.
                        DateTime DataOd = new DateTime(metodaPodpisu.DataOd.Year, metodaPodpisu.DataOd.Month, metodaPodpisu.DataOd.Day);
                        DateTime DataDo = new DateTime(metodaPodpisu.DataDo.Year, metodaPodpisu.DataDo.Month, metodaPodpisu.DataDo.Day);
                        DateTime dataTeraz = new DateTime(DateTime.Now.Year, DateTime.Now.Month, DateTime.Now.Day);
                        if ((!(DataOd > dataTeraz)) && (!(DataDo < dataTeraz)))
                        {
                            ListViewItem metodaPodpisuItem = new ListViewItem(metodaPodpisu);
                            metodaPodpisuItem.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                            metodaPodpisuItem.Width = panelMetodyPodpisuLista.Width - 27;
                            // Each item sits count × (height + 5) pixels down, less the scroll
                            // offset: with a 40-pixel item, the third lands at 2 × 45 = 90 when
                            // the panel is unscrolled.
                            metodaPodpisuItem.Location = new Point(0, ((panelMetodyPodpisuLista.Controls.Count) * (metodaPodpisuItem.Height + 5)) - panelMetodyPodpisuLista.VerticalScroll.Value);
                            panelMetodyPodpisuLista.Controls.Add(metodaPodpisuItem);
                        }
                    }
                }
               
            }
            finally
            {
                // Runs in finally so the count and the empty-list panel match whatever was added,
                // even if building stopped partway.
                labelMetodyPodpisuLiczbaWartosc.Text = panelMetodyPodpisuLista.Controls.Count.ToString();
                panelBrakMetodPodpisow.Visible = (panelMetodyPodpisuLista.Controls.Count == 0);
                Cursor = Cursors.Default;
            }
        }

        private void oknometodaPodpisu_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void pictureBoxBlad_Click(object sender, EventArgs e)
        {
        }

        private void labelListaCertyfikatow_Click(object sender, EventArgs e)
        {

        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
                // The OK result tells the ShowDialog caller to go on and read metodaPodpisu.
                DialogResult = DialogResult.OK;
                Close();
        }

    }
}
