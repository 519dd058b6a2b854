// Form documents of 009 (SYVAFEN.KLIENT.WEBWRF), built as the host builds them over COM:
// document -> blocks -> fields, values set through the field objects.
using System;
using System.Linq;
using SYVAFEN.KLIENT.WEBWRF;
using SYVAFEN.KLIENT.DrameroDeclarations;

namespace Host
{
    public static partial class Program
    {
        /// <summary>formy [pole=wartość_XML ...] — builds a ZUSDRA (DRA_G), sets a few fields and the
        /// given ones (key as PobierzPole takes it, e.g. II_6=FIRMA IV_1=100.50) and prints the filled fields.</summary>
        public static int Cmd_formy(string[] a)
        {
            IDrameroDraDocument dra = new DokZUSDRA_G();
            dra.I_D_DADRA.P2_1IdDeklS.KEDU = "01";
            dra.I_D_DADRA.P2_2OkresDeklar.XML = "2024-05";
            dra.II_D_DIPL.P1_NIP.Tekst = "1234563218";
            dra.II_D_DIPL.P6_NazwaSkr.Tekst = "FIRMA";
            dra.SectionIVZsdrai.PensionContribTotal.XML = "1234.50";

            IDokument dok = (IDokument)dra;
            foreach (string arg in a)
            {
                int i = arg.IndexOf('=');
                IPole pole = i > 0 ? dok.PobierzPole(arg.Substring(0, i)) : null;
                if (pole == null) { Console.WriteLine("Nie ma pola: " + arg); return 1; }
                // Late-bound like a COM client's IDispatch call, so the field type's own XML setter runs.
                ((dynamic)pole).XML = arg.Substring(i + 1);
            }

            Console.WriteLine("Dokument " + dok.NazwaDokumentu + " (" + dok.Typ + "), bloków " + dok.Bloki.Count + ", pól " + dok.Pola.Count);
            foreach (IPole pole in dok.Pola.Values.Where(p => !p.Pole.Pusty))
                Console.WriteLine("  " + pole.PapName.PadRight(8) + " " + pole.GetType().Name.PadRight(20) + " KEDU=" + pole.KEDU + "  XML=" + pole.XML);
            foreach (DanePola pole in dok.Pola.Values.OfType<DanePola>().Where(p => p.KorektaPola != null))
                Console.WriteLine("  " + pole.PapName.PadRight(8) + " odrzucone: " + pole.KorektaPola);
            return 0;
        }
    }
}
