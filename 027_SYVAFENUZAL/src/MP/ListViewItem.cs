/*
 * Shows one signature method as a two-line row that can be selected. It keeps at most one row
 * selected per parent control. Every click on the row or on either label goes through Wybierz.
 * Wybierz clears Wybrany on each sibling ListViewItem before setting its own, then enables the
 * form's accept button. A double click also presses that button, so a choice is confirmed in one
 * gesture.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SYVAFEN.UZAL.MP
{
    /// <summary>
    /// Pozycja listy metod podpisu w oknie oknoWybor: etykieta i nazwa metody. Kliknięcie wybiera
    /// pozycję (pozostałe w tym samym panelu przestają być wybrane) i włącza przycisk OK okna;
    /// dwuklik zatwierdza wybór.
    /// </summary>
    public class ListViewItem : UserControl
    {
        private readonly Label labelEtykieta = new Label();
        private readonly Label labelNazwa = new Label();
        private bool bWybrany;

        public MetodaPodpisu metodaPodpisu { get; private set; }

        public bool Wybrany
        {
            get { return bWybrany; }
            set
            {
                bWybrany = value;
                // Selection is shown only through the colours: the highlight pair when selected,
                // the window pair otherwise.
                BackColor = value ? SystemColors.Highlight : SystemColors.Window;
                labelEtykieta.ForeColor = labelNazwa.ForeColor = value ? SystemColors.HighlightText : SystemColors.WindowText;
            }
        }

        public ListViewItem(MetodaPodpisu metoda)
        {
            metodaPodpisu = metoda;
            Height = 40;
            labelEtykieta.Text = metoda.Etykieta;
            labelEtykieta.Font = new Font(Font, FontStyle.Bold);
            labelEtykieta.SetBounds(6, 4, 500, 16);
            labelNazwa.Text = metoda.Nazwa + " (" + metoda.tMetodaPodpis + ")";
            labelNazwa.SetBounds(6, 21, 500, 16);
            labelEtykieta.Anchor = labelNazwa.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            Controls.Add(labelEtykieta);
            Controls.Add(labelNazwa);
            // Set through the property, not the field, so the colours start in the unselected
            // scheme.
            Wybrany = false;
            // Handlers also go on both labels, because a click on a child label is raised on the
            // label and not on the UserControl under it.
            foreach (Control c in new Control[] { this, labelEtykieta, labelNazwa })
            {
                c.Click += (s, e) => Wybierz();
                c.DoubleClick += (s, e) => { Wybierz(); Form f = FindForm(); if (f != null && f.AcceptButton != null) f.AcceptButton.PerformClick(); };
            }
        }

        private void Wybierz()
        {
            if (Parent != null)
                foreach (Control c in Parent.Controls)
                    if (c is ListViewItem) ((ListViewItem)c).Wybrany = false;
            Wybrany = true;
            Form f = FindForm();
            // The is-Control test is needed because AcceptButton is typed as the IButtonControl
            // interface, which has no Enabled property.
            if (f != null && f.AcceptButton is Control) ((Control)f.AcceptButton).Enabled = true;
        }
    }
}
