// Stand-in for the FENLAZA SOAP service that 051 (NUpdater) calls, which can't be had: it serves,
// from a folder the caller prepares, the signed manifest "metryka.xml" (DajMetryke), an echo
// (CheckTransmision), and the component files by plain HTTP GET (http://host:port/<path in folder>),
// the way NUpdater downloads them. Run: mono FENLAZA.exe <port> <folder>; the client's address
// setting is then 127.0.0.1:<port>.
using System;
using System.IO;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;

namespace FENLAZA
{
    [ServiceContract(Namespace = "http://tempuri.org/", Name = "IFENLAZA")]
    [XmlSerializerFormat]
    public interface IFENLAZA
    {
        [OperationContract]
        void CheckTransmision(byte[] DataIn, uint DataInLength, out byte[] DataOut, out uint DataOutLength);

        [OperationContract]
        void DajMetryke(string NazwaProducenta, string NazwaOprogramowania, string WersjaOprogramowania, string WersjaSystemu, out byte[] Metryka);
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class Usluga : IFENLAZA, IDisposable
    {
        private readonly string m_Folder;
        private ServiceHost m_Host;
        private HttpListener m_Pliki;

        /// <summary>Starts the service on 127.0.0.1:port serving the given folder.</summary>
        public Usluga(int port, string folder)
        {
            m_Folder = Path.GetFullPath(folder);
            m_Host = new ServiceHost(this);
            m_Host.AddServiceEndpoint(typeof(IFENLAZA),
                new CustomBinding(new TextMessageEncodingBindingElement(MessageVersion.Soap12, System.Text.Encoding.UTF8), new HttpTransportBindingElement { HostNameComparisonMode = HostNameComparisonMode.Exact }),
                "http://127.0.0.1:" + port + "/FENLAZA/FENLAZA/FENLAZA.svc");
            m_Host.Open();
            m_Pliki = new HttpListener();
            m_Pliki.Prefixes.Add("http://127.0.0.1:" + port + "/");
            m_Pliki.Start();
            new Thread(Serwuj) { IsBackground = true }.Start();
        }

        public void CheckTransmision(byte[] DataIn, uint DataInLength, out byte[] DataOut, out uint DataOutLength)
        {
            DataOut = DataIn;
            DataOutLength = DataInLength;
        }

        public void DajMetryke(string NazwaProducenta, string NazwaOprogramowania, string WersjaOprogramowania, string WersjaSystemu, out byte[] Metryka)
        {
            Metryka = File.ReadAllBytes(Path.Combine(m_Folder, "metryka.xml"));
        }

        /// <summary>Answers the file GETs.</summary>
        private void Serwuj()
        {
            while (m_Pliki != null && m_Pliki.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = m_Pliki.GetContext(); } catch { return; }
                ThreadPool.QueueUserWorkItem(_ => Obsluz(ctx));
            }
        }

        private void Obsluz(HttpListenerContext ctx)
        {
            try
            {
                string sciezka = Path.GetFullPath(Path.Combine(m_Folder, Uri.UnescapeDataString(ctx.Request.Url.AbsolutePath.TrimStart('/'))));
                if (!sciezka.StartsWith(m_Folder + Path.DirectorySeparatorChar) || !File.Exists(sciezka))
                {
                    ctx.Response.StatusCode = 404;
                }
                else
                {
                    byte[] dane = File.ReadAllBytes(sciezka);
                    ctx.Response.ContentLength64 = dane.Length;
                    ctx.Response.OutputStream.Write(dane, 0, dane.Length);
                }
            }
            catch
            {
                ctx.Response.StatusCode = 500;
            }
            ctx.Response.Close();
        }

        public void Dispose()
        {
            if (m_Pliki != null) { m_Pliki.Close(); m_Pliki = null; }
            if (m_Host != null) { m_Host.Close(); m_Host = null; }
        }

        static int Main(string[] args)
        {
            if (args.Length < 2) { Console.WriteLine("FENLAZA.exe <port> <folder>"); return 1; }
            using (new Usluga(int.Parse(args[0]), args[1]))
            {
                Console.WriteLine("FENLAZA: http://127.0.0.1:" + args[0] + "/FENLAZA/FENLAZA/FENLAZA.svc, pliki z " + args[1] + " (Enter kończy)");
                Console.ReadLine();
            }
            return 0;
        }
    }
}
