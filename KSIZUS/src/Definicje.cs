using System.Windows.Forms;

namespace SYVAFEN.KSIZUS.Definicje
{
    /// <summary>Receives the progress messages of a list update (TSL, CRL).</summary>
    public interface IKomunikaty
    {
        void Informuj(string tekst, bool bBlad);
    }
}

namespace SYVAFEN.KSIZUS.Narzedzia
{
    /// <summary>Message box of the library; the title is set by the calling program.</summary>
    public class OknoKomunikatu
    {
        public static string Tytul = "Listy CRL i TSL";

        public static void Pokaz(string tekst, bool bBlad)
        {
            MessageBox.Show(tekst, Tytul, MessageBoxButtons.OK, bBlad ? MessageBoxIcon.Error : MessageBoxIcon.Information);
        }
    }
}

namespace SYVAFEN.KSIZUS.GUI.Delegaty
{
    /// <summary>Places a window of the library before it is shown (called by the window's owner).</summary>
    public delegate void PozycjonujOknoDelegate(Form okno);
}
