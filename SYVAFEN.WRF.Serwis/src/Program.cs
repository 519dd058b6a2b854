// The verification and calculation web service: serves 029 WeryfikujKEDU (IWebWer, IWerDok) and
// 034 WyliczeniaKEDU (IWebCalc, IWylDok) over SOAP, each contract on the address of its setting
// (UrlWebWer, UrlWerDok, UrlWebCalc, UrlWylDok in app.config, or the environment variables of the
// same names in upper case), with a basic HTTP binding. Runs until Ctrl+C or until it is stopped.
using System;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Threading;
using SYVAFEN.USTAWIENIA;
using SYVAFEN.WERYFIKUJKEDU;
using SYVAFEN.WRF.INTERFEJSY;
using SYVAFEN.WYLICZKEDU;

namespace SYVAFEN.WRF.SERWIS
{
    public static class Program
    {
        static int Main(string[] args)
        {
            // The settings' relative paths (DANE, WYJSCIE) are relative to the folder of the assemblies.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            ServiceHost[] hosty = Otworz();
            Console.WriteLine("Usługa WRF działa: " + Ustawienia.UrlWebWer + " " + Ustawienia.UrlWerDok + " " + Ustawienia.UrlWebCalc + " " + Ustawienia.UrlWylDok);
            ManualResetEvent koniec = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; koniec.Set(); };
            koniec.WaitOne();
            foreach (ServiceHost h in hosty)
                h.Close();
            return 0;
        }

        /// <summary>Opens the verification and the calculation service on the addresses of the settings.</summary>
        public static ServiceHost[] Otworz()
        {
            ServiceHost wer = new ServiceHost(typeof(WeryfikujKEDU));
            wer.AddServiceEndpoint(typeof(IWebWer), Wiazanie(), Ustawienia.UrlWebWer);
            wer.AddServiceEndpoint(typeof(IWerDok), Wiazanie(), Ustawienia.UrlWerDok);

            ServiceHost wyl = new ServiceHost(typeof(WyliczeniaKEDU));
            wyl.AddServiceEndpoint(typeof(IWebCalc), Wiazanie(), Ustawienia.UrlWebCalc);
            wyl.AddServiceEndpoint(typeof(IWylDok), Wiazanie(), Ustawienia.UrlWylDok);

            foreach (ServiceHost h in new[] { wer, wyl })
            {
                // The caller gets the code's own message of an error, not a generic fault.
                h.Description.Behaviors.Find<ServiceDebugBehavior>().IncludeExceptionDetailInFaults = true;
                h.Open();
            }
            return new[] { wer, wyl };
        }

        static BasicHttpBinding Wiazanie()
        {
            // A KEDU and a DataSet of documents are larger than the binding's default 64 KB.
            BasicHttpBinding b = new BasicHttpBinding();
            b.MaxReceivedMessageSize = int.MaxValue;
            b.MaxBufferSize = int.MaxValue;
            b.ReaderQuotas.MaxArrayLength = int.MaxValue;
            b.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            return b;
        }
    }
}
