/*
 * Connects to the update server object over .NET Remoting IPC and exposes it as a proxy. The
 * constructor registers a client channel with GUID-based port and channel names. It then registers
 * AktualizujPPServer as a well-known client type at the server's fixed port and URI and obtains
 * the proxy. The finalizer unregisters the channel.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels.Ipc;
using System.Collections;
using System.Runtime.Remoting.Channels;
using System.Runtime.Serialization.Formatters;

namespace SYVAFEN.AKTUALIZUJ.PP
{
    /// <summary>
    /// Klient usługi AktualizacjaPP dostarcza interfejs do obsługi usługi AktualizacjaPP.
    /// </summary>
    public class AktualizujPPClient
    {
        public IAktualizujPP UslugaAktualizacjiPP
        {
            get
            {
                return m_aktualizujPPServer;
            }
        }

        private AktualizujPPServer m_aktualizujPPServer;
        private IpcChannel m_Channel;

        public AktualizujPPClient()
        {
            BinaryClientFormatterSinkProvider clientProvider = new BinaryClientFormatterSinkProvider();
            var serverProvider = new BinaryServerFormatterSinkProvider() { TypeFilterLevel = TypeFilterLevel.Low };

            var properties = new Hashtable();
            // New GUIDs give each instance its own port and channel name, so several clients can
            // register channels side by side.
            properties.Add("portName", "remotingClient_" + Guid.NewGuid().ToString("N"));
            properties.Add("name", "ipcAktualizujPPClient_" + Guid.NewGuid().ToString("N"));
            properties.Add("exclusiveAddressUse", false);
            properties.Add("secure", "true");
            properties.Add("tokenImpersonationLevel", "identification");
            m_Channel = new IpcChannel(properties, clientProvider, serverProvider);
            ChannelServices.RegisterChannel(m_Channel, false);

            var ipcUrl = "ipc://" + AktualizujPPServer.m_PortName + "/" + AktualizujPPServer.m_UriRem;
            RemotingConfiguration.RegisterWellKnownClientType(new WellKnownClientTypeEntry(typeof(AktualizujPPServer), ipcUrl));

            // GetObject only builds a proxy; the server is first contacted on the first call, so
            // an unreachable service shows up as an exception there.
            m_aktualizujPPServer = (AktualizujPPServer)Activator.GetObject(
                typeof(AktualizujPPServer),
                ipcUrl);
        }

        /// <summary>
        /// Unregistering can throw when the channel is already gone; the finalizer ignores it.
        /// </summary>
        ~AktualizujPPClient()
        {
            try
            {
                ChannelServices.UnregisterChannel(m_Channel);
            }
            catch { }
        }
    }
}
