using System;
using System.Drawing;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace SYVAFEN.KSIZUS.GUI
{
    /// <summary>Owner window given by its handle.</summary>
    internal class Rodzic : IWin32Window
    {
        public IntPtr Handle { get; private set; }
        public static IWin32Window Z(IntPtr h) { return h == IntPtr.Zero ? null : new Rodzic { Handle = h }; }
    }

    /// <summary>A plain window with a list view and a Close button, shared by the viewers.</summary>
    internal class OknoListy : Form
    {
        public readonly ListView Lista = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, GridLines = true };
        public readonly Panel Dol = new Panel { Dock = DockStyle.Bottom, Height = 36 };
        public readonly Button Zamknij = new Button { Text = "Zamknij", DialogResult = DialogResult.Cancel, Width = 80 };

        public OknoListy(string tytul, params string[] kolumny)
        {
            Text = tytul;
            ClientSize = new Size(640, 380);
            StartPosition = FormStartPosition.CenterParent;
            foreach (string k in kolumny) Lista.Columns.Add(k, 600 / kolumny.Length);
            Zamknij.Location = new Point(550, 6);
            Zamknij.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            Dol.Controls.Add(Zamknij);
            Controls.Add(Lista);
            Controls.Add(Dol);
            CancelButton = Zamknij;
        }
    }
}

namespace SYVAFEN.KSIZUS.GUI.CRL.Lista
{
    public static class Okno
    {
        /// <summary>Shows the CRL: its header and the revoked certificates.</summary>
        public static void Przegladaj(global::SYVAFEN.KSIZUS.CRL.Lista lista, IntPtr uchwytOknaRodzica)
        {
            if (lista == null) throw new ArgumentNullException("lista");
            using (var okno = new OknoListy(global::SYVAFEN.KSIZUS.Narzedzia.OknoKomunikatu.Tytul + " - lista CRL", "Numer seryjny / pole", "Data unieważnienia / wartość"))
            {
                var naglowek = new ListViewGroup("Lista CRL");
                var pozycje = new ListViewGroup("Unieważnione certyfikaty");
                okno.Lista.Groups.Add(naglowek);
                okno.Lista.Groups.Add(pozycje);
                foreach (var p in new[] { new[] { "Wystawca", lista.Wystawca }, new[] { "Numer", lista.Numer }, new[] { "Wydana", lista.DataWydania }, new[] { "Ważna do", lista.DataWaznosci }, new[] { "Adres", lista.Adres } })
                    okno.Lista.Items.Add(new ListViewItem(p, naglowek));
                foreach (var p in lista.Pozycje)
                    okno.Lista.Items.Add(new ListViewItem(new[] { p.Key, p.Value.ToString("yyyy-MM-dd HH:mm:ss") }, pozycje));
                okno.ShowDialog(GUI.Rodzic.Z(uchwytOknaRodzica));
            }
        }
    }
}

namespace SYVAFEN.KSIZUS.GUI.TSL.Lista
{
    public static class Okno
    {
        /// <summary>Title of this viewer's message boxes; the same setting as Narzedzia.OknoKomunikatu.</summary>
        public class OknoKomunikatu : global::SYVAFEN.KSIZUS.Narzedzia.OknoKomunikatu { }

        /// <summary>Shows the trusted list's services; an owner and a title may be given.</summary>
        public static void Przegladaj(global::SYVAFEN.KSIZUS.TSL.Lista lista, IWin32Window rodzic, string tytul, Delegaty.PozycjonujOknoDelegate pozycjonuj)
        {
            if (lista == null) throw new ArgumentNullException("lista");
            using (var okno = new OknoListy(tytul ?? (OknoKomunikatu.Tytul + " - lista TSL " + lista.Kraj), "Dostawca", "Usługa", "Typ", "Status"))
            {
                foreach (var u in lista.Uslugi) okno.Lista.Items.Add(new ListViewItem(u));
                if (pozycjonuj != null) pozycjonuj(okno);
                okno.ShowDialog(rodzic);
            }
        }
    }
}

namespace SYVAFEN.KSIZUS.GUI.CERT.oknoWybor
{
    /// <summary>Tells whether a certificate is offered in the chooser.</summary>
    public delegate bool CzyPokazacCertyfikatDelegat(X509Certificate2 certyfikat);

    public static class Okno
    {
        /// <summary>Lets the user choose one of the certificates the filter lets through; null when cancelled.</summary>
        public static X509Certificate2 Wybierz(X509Certificate2Collection certyfikaty, CzyPokazacCertyfikatDelegat filtr, string tytul, IntPtr uchwytOknaRodzica, Color kolorTla, Delegaty.PozycjonujOknoDelegate pozycjonuj)
        {
            using (var okno = new OknoListy(tytul, "Wystawiony dla", "Wystawca", "Ważny do"))
            {
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Width = 80, Location = new Point(464, 6), Anchor = AnchorStyles.Top | AnchorStyles.Right };
                okno.Dol.Controls.Add(ok);
                okno.AcceptButton = ok;
                if (kolorTla != Color.Empty) okno.Lista.BackColor = kolorTla;
                foreach (X509Certificate2 c in certyfikaty)
                {
                    if (filtr != null && !filtr(c)) continue;
                    okno.Lista.Items.Add(new ListViewItem(new[] { c.GetNameInfo(X509NameType.SimpleName, false), c.GetNameInfo(X509NameType.SimpleName, true), c.NotAfter.ToString("yyyy-MM-dd") }) { Tag = c });
                }
                okno.Lista.DoubleClick += (s, e) => { okno.DialogResult = DialogResult.OK; };
                if (pozycjonuj != null) pozycjonuj(okno);
                if (okno.ShowDialog(GUI.Rodzic.Z(uchwytOknaRodzica)) != DialogResult.OK || okno.Lista.SelectedItems.Count == 0) return null;
                return (X509Certificate2)okno.Lista.SelectedItems[0].Tag;
            }
        }
    }
}
