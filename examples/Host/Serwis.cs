// The verification and calculation service's jobs as the host calls them: 029 WeryfikujKEDU and
// 034 WyliczeniaKEDU in this process, or the service (SYVAFEN.WRF.Serwis.exe) over SOAP through the
// proxy KlientSOAP.
using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Text;
using System.Web.Services;
using System.Web.Services.Description;
using System.Web.Services.Protocols;
using System.Xml.Linq;
using SYVAFEN.BAZAINFO;
using SYVAFEN.WERYFIKUJKEDU;
using SYVAFEN.WYLICZKEDU;

namespace Host
{
    public static partial class Program
    {
        static int Wynik(byte[] wynik, string[] a, int i)
        {
            // For example, `wer_kedu kedu.xml bledy.xml` calls this with i = 1, and since a.Length
            // is 2 the bytes go to bledy.xml. With only `kedu.xml` they are decoded as UTF-8 and
            // printed, so the output is readable only if the result is UTF-8 XML or text.
            if (a.Length > i) File.WriteAllBytes(a[i], wynik);
            else Console.WriteLine(Encoding.UTF8.GetString(wynik));
            // The exit code is always 0 here, so any failure must surface as an exception before
            // this point. Failures reported inside the returned bytes still end in 0.
            return 0;
        }

        /// <summary>wer_kedu &lt;kedu.xml&gt; [bledy.xml]: verifies a KEDU and writes the error report.</summary>
        public static int Cmd_wer_kedu(string[] a)
        {
            // Each command returns 1 after printing its usage line when required arguments are
            // missing. The service is not touched in that case.
            if (a.Length < 1) { Console.WriteLine("wer_kedu <kedu.xml> [bledy.xml]"); return 1; }
            WeryfikujKEDU wer = new WeryfikujKEDU();
            byte[] bledy = wer.WeryfikujByte(File.ReadAllBytes(a[0]));
            // The status and error class are read from the same instance after WeryfikujByte and
            // go to standard error. Standard output or the output file then carries only the error
            // report.
            Console.Error.WriteLine("Status weryfikacji: " + wer.StatusWeryfikacjiMerytorycznej + ", klasa błędu: " + wer.KlasaBleduWeryfikacji);
            return Wynik(bledy, a, 1);
        }

        /// <summary>wer_kedu_kedu &lt;kedu.xml&gt; [wynik.xml]: verifies a KEDU and writes it back with its errors.</summary>
        public static int Cmd_wer_kedu_kedu(string[] a)
        {
            if (a.Length < 1) { Console.WriteLine("wer_kedu_kedu <kedu.xml> [wynik.xml]"); return 1; }
            // Verification runs on a fresh instance, and the KEDU comes back with its errors
            // rather than as a separate error report.
            return Wynik(new WeryfikujKEDU().WeryfikujByteKEDU(File.ReadAllBytes(a[0])), a, 1);
        }

        /// <summary>wyl_kedu &lt;kedu.xml&gt; [wynik.xml]: calculates a KEDU and writes it with the computed amounts.</summary>
        public static int Cmd_wyl_kedu(string[] a)
        {
            if (a.Length < 1) { Console.WriteLine("wyl_kedu <kedu.xml> [wynik.xml]"); return 1; }
            // The whole input file is read into memory and passed to the calculation as raw bytes.
            return Wynik(new WyliczeniaKEDU().WyliczByte(File.ReadAllBytes(a[0])), a, 1);
        }

        /// <summary>wer_dok &lt;dokumenty.xml&gt; [wynik.xml]: verifies a DataSet of documents (WerDokByte).</summary>
        public static int Cmd_wer_dok(string[] a)
        {
            if (a.Length < 1) { Console.WriteLine("wer_dok <dokumenty.xml> [wynik.xml]"); return 1; }
            // DataSetDokumentow turns the input into DataSet XML with an inline schema before
            // verification. This is the same form the SOAP variants send.
            return Wynik(new WeryfikujKEDU().WerDokByte(DataSetDokumentow(a[0])), a, 1);
        }

        /// <summary>wyl_dok &lt;dokumenty.xml&gt; [wynik.xml]: calculates a DataSet of documents (WylDokByte).</summary>
        public static int Cmd_wyl_dok(string[] a)
        {
            if (a.Length < 1) { Console.WriteLine("wyl_dok <dokumenty.xml> [wynik.xml]"); return 1; }
            // This takes the same DataSet conversion as wer_dok but goes through
            // WyliczeniaKEDU.WylDokByte.
            return Wynik(new WyliczeniaKEDU().WylDokByte(DataSetDokumentow(a[0])), a, 1);
        }

        /// <summary>
        /// soap &lt;operacja&gt; &lt;adres&gt; &lt;plik&gt; [wynik.xml]: calls an operation of the service over SOAP.
        /// Operations taking a KEDU: Weryfikuj, WeryfikujByte, WeryfikujByteKEDU, Wylicz, WyliczByte;
        /// taking a DataSet of documents: WerDokByte, WerDokByteGZip, WerDokDataSet, WylDokByte,
        /// WylDokByteGZip, WylDokDataSet.
        /// </summary>
        public static int Cmd_soap(string[] a)
        {
            // Arguments are operation, endpoint address and input file, with an optional output
            // file at index 3.
            if (a.Length < 3) { Console.WriteLine("soap <operacja> <adres> <plik> [wynik.xml]"); return 1; }
            // Url is the endpoint address of the contract the chosen operation belongs to. Each
            // operation's SOAP action names its contract.
            KlientSOAP k = new KlientSOAP { Url = a[1] };
            byte[] wynik;
            switch (a[0])
            {
                // Weryfikuj hands back its result only through an out string. The result is
                // re-encoded as UTF-8 so every case ends as bytes for Wynik.
                case "Weryfikuj": { string s; k.Weryfikuj(File.ReadAllText(a[2]), out s); wynik = Encoding.UTF8.GetBytes(s); break; }
                case "WeryfikujByte": wynik = k.WeryfikujByte(File.ReadAllBytes(a[2])); break;
                case "WeryfikujByteKEDU": wynik = k.WeryfikujByteKEDU(File.ReadAllBytes(a[2])); break;
                // The string-based Wylicz reads the file as text rather than bytes, then encodes
                // the reply as UTF-8 like Weryfikuj.
                case "Wylicz": wynik = Encoding.UTF8.GetBytes(k.Wylicz(File.ReadAllText(a[2]))); break;
                case "WyliczByte": wynik = k.WyliczByte(File.ReadAllBytes(a[2])); break;
                case "WerDokByte": wynik = k.WerDokByte(DataSetDokumentow(a[2])); break;
                case "WylDokByte": wynik = k.WylDokByte(DataSetDokumentow(a[2])); break;
                // The GZip operations compress the DataSet XML with Spakuj before sending and
                // expand the reply with Rozpakuj. The output is then plain XML, as with
                // WerDokByte.
                case "WerDokByteGZip": wynik = Rozpakuj(k.WerDokByteGZip(Spakuj(DataSetDokumentow(a[2])))); break;
                case "WylDokByteGZip": wynik = Rozpakuj(k.WylDokByteGZip(Spakuj(DataSetDokumentow(a[2])))); break;
                // The DataSet operations parse the bytes with CzytajDataSet, which relies on the
                // inline schema written by DataSetDokumentow. The returned DataSet is serialized
                // back with its schema.
                case "WerDokDataSet": wynik = ZapiszDataSet(k.WerDokDataSet(CzytajDataSet(DataSetDokumentow(a[2])))); break;
                case "WylDokDataSet": wynik = ZapiszDataSet(k.WylDokDataSet(CzytajDataSet(DataSetDokumentow(a[2])))); break;
                // An unknown operation returns 1 without any request, since the proxy only sends
                // when a method is invoked.
                default: Console.WriteLine("Nieznana operacja: " + a[0]); return 1;
            }
            // The output path is at index 3 here because operation, address and input take indexes
            // 0 to 2.
            return Wynik(wynik, a, 3);
        }

        /// <summary>
        /// A DataSet of documents as the client sends it (XML with its schema): a file that holds its
        /// schema as it is, else the tables of a plain XML file (elements named as tables: KEDU,
        /// PARAM_WRF, DOKUMENT, ZUSDRA, ...), typed as the working database's tables.
        /// </summary>
        public static byte[] DataSetDokumentow(string plik)
        {
            XDocument xml = XDocument.Load(plik);
            // A direct child named `schema` means the file already carries an inline schema, as
            // ZapiszDataSet writes it. Such a file is sent byte for byte.
            if (xml.Root.Elements().Any(e => e.Name.LocalName == "schema"))
                return File.ReadAllBytes(plik);
            Obiekty obiekty = new Obiekty();
            DataSet ds = new DataSet("DANE");
            // The connection string names an in-memory database. It lives only inside this using
            // block and serves just to build typed table structures.
            using (DbConnection conn = obiekty.CreateConnection("Data Source=:memory:;Pooling=false"))
            {
                conn.Open();
                // The working database structure is created on the fresh connection before
                // BazaStruktura reads its tables.
                obiekty.CreateDatabase(conn);
                BazaStruktura baza = new BazaStruktura(conn);
                // Each distinct element name under the root becomes one table. For example, three
                // DOKUMENT elements and one KEDU give two tables, KEDU and DOKUMENT.
                foreach (string tabela in xml.Root.Elements().Select(e => e.Name.LocalName).Distinct())
                    ds.Tables.Add(baza.StworzObiektBazodanowy(tabela));
            }
            // IgnoreSchema loads rows into the tables built above. Elements or attributes that fit
            // no existing table or column are discarded rather than added as new string columns.
            ds.ReadXml(plik, XmlReadMode.IgnoreSchema);
            // The result is written with its schema so the receiver can rebuild the same column
            // types.
            return ZapiszDataSet(ds);
        }

        /// <summary>
        /// WriteSchema puts the XSD inline ahead of the data. CzytajDataSet and the service's
        /// DataSet operations need it to recover table and column types.
        /// </summary>
        public static byte[] ZapiszDataSet(DataSet ds)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                ds.WriteXml(ms, XmlWriteMode.WriteSchema);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// ReadSchema takes tables and column types from the inline schema. Input without one gives
        /// a DataSet built only from what the data implies.
        /// </summary>
        public static DataSet CzytajDataSet(byte[] xml)
        {
            DataSet ds = new DataSet();
            ds.ReadXml(new MemoryStream(xml), XmlReadMode.ReadSchema);
            return ds;
        }

        /// <summary>
        /// The whole compressed stream from Narzedzia.StreamCompress is copied into a new array.
        /// Cmd_soap pairs it with Rozpakuj on the service's reply.
        /// </summary>
        public static byte[] Spakuj(byte[] b)
        {
            using (Stream s = SYVAFEN.NARZEDZIA.Narzedzia.StreamCompress(new MemoryStream(b)))
            using (MemoryStream ms = new MemoryStream()) { s.CopyTo(ms); return ms.ToArray(); }
        }

        /// <summary>
        /// This expands the bytes with Narzedzia.StreamDecompress and copies the result fully into
        /// a new array.
        /// </summary>
        public static byte[] Rozpakuj(byte[] b)
        {
            using (Stream s = SYVAFEN.NARZEDZIA.Narzedzia.StreamDecompress(new MemoryStream(b)))
            using (MemoryStream ms = new MemoryStream()) { s.CopyTo(ms); return ms.ToArray(); }
        }
    }

    /// <summary>
    /// SOAP proxy of the service's contracts (SYVAFEN.WRF.INTERFEJSY: IWebWer, IWerDok, IWebCalc,
    /// IWylDok): document/literal, namespace http://tempuri.org/, action
    /// http://tempuri.org/&lt;contract&gt;/&lt;operation&gt;. Url is the address of the contract's endpoint.
    /// </summary>
    [WebServiceBinding(Name = "WRF", Namespace = NS)]
    public class KlientSOAP : SoapHttpClientProtocol
    {
        /// <summary>
        /// NS serves as the binding namespace, the request and response element namespace, and the
        /// prefix of every SOAP action.
        /// </summary>
        const string NS = "http://tempuri.org/";

        [SoapDocumentMethod(NS + "IWebWer/Weryfikuj", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public void Weryfikuj(string i_xmlKEDU, out string o_xmlBledy)
        {
            // The method returns void, so the array from Invoke holds only the out values. Index 0
            // is therefore o_xmlBledy.
            o_xmlBledy = (string)Invoke("Weryfikuj", new object[] { i_xmlKEDU })[0];
        }

        /// <summary>
        /// For methods with a return value, Invoke's array starts with that value, which is taken
        /// at index 0.
        /// </summary>
        [SoapDocumentMethod(NS + "IWebWer/WeryfikujByte", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] WeryfikujByte(byte[] i_KEDU) { return (byte[])Invoke("WeryfikujByte", new object[] { i_KEDU })[0]; }

        [SoapDocumentMethod(NS + "IWebWer/WeryfikujByteKEDU", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] WeryfikujByteKEDU(byte[] iKEDUXmlByte) { return (byte[])Invoke("WeryfikujByteKEDU", new object[] { iKEDUXmlByte })[0]; }

        /// <summary>
        /// The IWerDok operations carry a DataSet of documents as XML bytes. This one sends them
        /// uncompressed.
        /// </summary>
        [SoapDocumentMethod(NS + "IWerDok/WerDokByte", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] WerDokByte(byte[] iDataSet) { return (byte[])Invoke("WerDokByte", new object[] { iDataSet })[0]; }

        /// <summary>
        /// Input and reply of this operation are both compressed bytes; Cmd_soap wraps it with
        /// Spakuj and Rozpakuj.
        /// </summary>
        [SoapDocumentMethod(NS + "IWerDok/WerDokByteGZip", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] WerDokByteGZip(byte[] iDataSetGzip) { return (byte[])Invoke("WerDokByteGZip", new object[] { iDataSetGzip })[0]; }

        /// <summary>
        /// This operation takes and returns a DataSet object rather than bytes, leaving its XML
        /// form to the SOAP serializer.
        /// </summary>
        [SoapDocumentMethod(NS + "IWerDok/WerDokDataSet", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet WerDokDataSet(DataSet i_DataSet) { return (DataSet)Invoke("WerDokDataSet", new object[] { i_DataSet })[0]; }

        /// <summary>
        /// The IWebCalc operations take a KEDU. This one sends and returns it as a string.
        /// </summary>
        [SoapDocumentMethod(NS + "IWebCalc/Wylicz", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string Wylicz(string iKEDUXml) { return (string)Invoke("Wylicz", new object[] { iKEDUXml })[0]; }

        [SoapDocumentMethod(NS + "IWebCalc/WyliczByte", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] WyliczByte(byte[] iKEDUXmlByte) { return (byte[])Invoke("WyliczByte", new object[] { iKEDUXmlByte })[0]; }

        /// <summary>
        /// This is the calculation counterpart of WerDokByte on the IWylDok contract.
        /// </summary>
        [SoapDocumentMethod(NS + "IWylDok/WylDokByte", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] WylDokByte(byte[] iDataSet) { return (byte[])Invoke("WylDokByte", new object[] { iDataSet })[0]; }

        /// <summary>
        /// This is the calculation counterpart of WerDokByteGZip on the IWylDok contract.
        /// </summary>
        [SoapDocumentMethod(NS + "IWylDok/WylDokByteGZip", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public byte[] WylDokByteGZip(byte[] iDataSetGzip) { return (byte[])Invoke("WylDokByteGZip", new object[] { iDataSetGzip })[0]; }

        /// <summary>
        /// This is the calculation counterpart of WerDokDataSet on the IWylDok contract.
        /// </summary>
        [SoapDocumentMethod(NS + "IWylDok/WylDokDataSet", RequestNamespace = NS, ResponseNamespace = NS, Use = SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public DataSet WylDokDataSet(DataSet i_DataSet) { return (DataSet)Invoke("WylDokDataSet", new object[] { i_DataSet })[0]; }
    }
}
