/*
 * Controls the Windows service named "AktualizujPP" through ServiceController. Start passes
 * arguments and waits up to 30 seconds for Running, throwing a timeout exception otherwise. Stop
 * requests stopping without waiting.
 */
using System;
using System.ServiceProcess;

namespace SYVAFEN.AKTUALIZUJ.PP
{
    class WinService
    {
        String m_servicename = "AktualizujPP";

        public void Start(String[] i_args)
        {
            ServiceController SC;
            SC = new ServiceController(m_servicename);
            SC.Start(i_args);
            SC.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 0, 30));
        }


        public void Stop()
        {
            ServiceController SC;
            SC = new ServiceController(m_servicename);
            SC.Stop();
        }

    }
}
