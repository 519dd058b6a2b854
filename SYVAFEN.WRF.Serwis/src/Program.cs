// The verification and calculation web service: serves 029 WeryfikujKEDU (IWebWer, IWerDok) and
// 034 WyliczeniaKEDU (IWebCalc, IWylDok) over SOAP, each contract on the address of its setting
// (UrlWebWer, UrlWerDok, UrlWebCalc, UrlWylDok in app.config, or the environment variables of the
// same names in upper case), with a basic HTTP binding. Runs until Ctrl+C or until it is stopped.
using System;
using System.Collections.ObjectModel;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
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
                h.Description.Behaviors.Add(new BladJakoFault());
                h.Open();
            }
            return new[] { wer, wyl };
        }

        /// <summary>
        /// An error goes back as a SOAP 1.1 fault whose text is the error's message. The fault Mono
        /// builds itself carries an addressing Action header marked mustUnderstand, which a SOAP
        /// client proxy (SoapHttpClientProtocol) refuses instead of reporting the fault.
        /// </summary>
        class BladJakoFault : IServiceBehavior, IErrorHandler
        {
            public bool HandleError(Exception error) { return false; }

            public void ProvideFault(Exception error, MessageVersion version, ref Message fault)
            {
                MessageFault mf = MessageFault.CreateFault(new FaultCode("Server", "http://schemas.xmlsoap.org/soap/envelope/"), new FaultReason(error.Message));
                fault = Message.CreateMessage(version, mf, null);
            }

            public void AddBindingParameters(ServiceDescription d, ServiceHostBase h, Collection<ServiceEndpoint> e, BindingParameterCollection p) { }

            public void ApplyDispatchBehavior(ServiceDescription d, ServiceHostBase h)
            {
                foreach (ChannelDispatcher cd in h.ChannelDispatchers)
                    cd.ErrorHandlers.Add(this);
            }

            public void Validate(ServiceDescription d, ServiceHostBase h) { }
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
