// 013 KonwDokWrapper as the host calls it over COM: a form document converted to a later version.
// The host's own documents (Dokumenty_Platnik/TypyProste_Platnik interfaces that 013 declares) are
// implemented here: a document of blocks of numbered fields, each holding its value as XML text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Dokumenty_Platnik;
using TypyProste_Platnik;
using SYVAFEN.NARZEDZIA;
using Klient = SYVAFEN.KLIENT.WEBWRF;

namespace Host
{
    public static partial class Program
    {
        /// <summary>konwertuj7 [pole=wartość_XML ...]: a ZUSDRA of version F (fields given as for "formy")
        /// converted to version G (Konwertuj7); prints the target's filled fields.</summary>
        public static int Cmd_konwertuj7(string[] a)
        {
            Klient.IDokument src = new SYVAFEN.KLIENT.WEBWRF11.DrameroDraDocument();
            foreach (var p in Pary(a))
            {
                Klient.IPole pole = src.PobierzPole(p.Key);
                if (pole == null) { Console.WriteLine("Nie ma pola: " + p.Key); return 1; }
                // Late-bound like a COM client's IDispatch call, so the field type's own XML setter runs.
                ((dynamic)pole).XML = p.Value;
            }
            Klient.IDokument dst = new SYVAFEN.KLIENT.DrameroDeclarations.DokZUSDRA_G();
            new SYVAFEN.KonwDokWrapper.KonwDokWrapper().Konwertuj7(src, dst);
            Console.WriteLine("Dokument " + dst.NazwaDokumentu + " (" + dst.Typ + ")");
            foreach (Klient.IPole pole in dst.Pola.Values.Where(p => !p.Pole.Pusty))
                Console.WriteLine("  " + pole.PapName.PadRight(8) + " XML=" + pole.XML);
            return 0;
        }

        /// <summary>konwertuj [pole=wartość_XML ...]: the host's own ZUSDRA of version C, with the given
        /// fields, converted into the host's ZUSDRA of version D (Konwertuj, by the conversion
        /// dictionary); prints the target's filled fields.</summary>
        public static int Cmd_konwertuj(string[] a)
        {
            HostDokument src = new HostDokZUSDRA_C(Pary(a).Select(p => p.Key));
            foreach (var p in Pary(a))
                src.Ustaw(p.Key, p.Value);
            HostDokument dst = new HostDokZUSDRA_D(new Klient.DokZUSDRA_D().Pola.Values.Cast<Klient.IPole>().Select(p => p.PapName).Distinct());
            new SYVAFEN.KonwDokWrapper.KonwDokWrapper().Konwertuj(src, dst);
            Console.WriteLine("Dokument " + dst.Typ + " (wersja D)");
            foreach (var p in dst.Wartosci())
                Console.WriteLine("  " + p.Key.PadRight(8) + " XML=" + p.Value);
            return 0;
        }

        static IEnumerable<KeyValuePair<string, string>> Pary(string[] a)
        {
            foreach (string arg in a)
            {
                int i = arg.IndexOf('=');
                if (i > 0) yield return new KeyValuePair<string, string>(arg.Substring(0, i), arg.Substring(i + 1));
            }
        }
    }

    /// <summary>The host's value of a field: its XML text, empty until set.</summary>
    public class HostWartosc : ITypProsty
    {
        string m_xml = "";
        public bool Pusty { get { return m_xml == ""; } set { if (value) m_xml = ""; } }
        public string XML { get { return m_xml; } set { m_xml = value ?? ""; } }
    }

    public class HostPole : IPole
    {
        public HostPole(int nrPola, int nrSegmentu) { NrPola = nrPola; NrSegmentu = nrSegmentu; }
        public ITypProsty Pole { get; } = new HostWartosc();
        public int NrPola { get; }
        public int NrSegmentu { get; }
    }

    public class HostKolekcja : IKolekcjaObiektow
    {
        public readonly List<object> Elementy = new List<object>();
        public IEnumerator GetEnumerator() { return Elementy.GetEnumerator(); }
    }

    public class HostBlok : IBlok
    {
        public HostBlok(int nr, IDokument dokNad) { Nr = nr; DokNad = dokNad; }
        public int Nr { get; }
        public IDokument DokNad { get; }
        public IKolekcjaObiektow Pola { get; } = new HostKolekcja();
    }

    /// <summary>
    /// A host document with the fields named as on the form ("IV_30", "X_1_2": block in Roman
    /// numerals, field, segment).
    /// </summary>
    public abstract class HostDokument : IDokument
    {
        readonly HostKolekcja m_bloki = new HostKolekcja();
        readonly Dictionary<string, HostPole> m_pola = new Dictionary<string, HostPole>();

        protected HostDokument(tag_enTypDokumentu typ, IEnumerable<string> pola)
        {
            Typ = typ;
            foreach (string nazwa in pola)
            {
                string[] cz = nazwa.Split('_');
                int nrBloku = Narzedzia.Rzym2Arab(cz[0]);
                HostBlok blok = m_bloki.Elementy.Cast<HostBlok>().FirstOrDefault(b => b.Nr == nrBloku);
                if (blok == null)
                    m_bloki.Elementy.Add(blok = new HostBlok(nrBloku, this));
                HostPole pole = new HostPole(int.Parse(cz[1]), cz.Length > 2 ? int.Parse(cz[2]) : 0);
                ((HostKolekcja)blok.Pola).Elementy.Add(pole);
                m_pola[nazwa] = pole;
            }
        }

        public tag_enTypDokumentu Typ { get; }
        public IKolekcjaObiektow BlokiDokumentu { get { return m_bloki; } }

        public void Ustaw(string pole, string xml) { m_pola[pole].Pole.XML = xml; }

        public IEnumerable<KeyValuePair<string, string>> Wartosci()
        {
            return m_pola.Where(p => !p.Value.Pole.Pusty).Select(p => new KeyValuePair<string, string>(p.Key, p.Value.Pole.XML));
        }
    }

    public class HostDokZUSDRA_C : HostDokument, IDokZUSDRA_C
    {
        public HostDokZUSDRA_C(IEnumerable<string> pola) : base(tag_enTypDokumentu.tdZUSDRA, pola) { }
    }

    public class HostDokZUSDRA_D : HostDokument, IDokZUSDRA_D
    {
        public HostDokZUSDRA_D(IEnumerable<string> pola) : base(tag_enTypDokumentu.tdZUSDRA, pola) { }
    }
}
