using System.ComponentModel;
using System.Threading;

namespace SYVAFEN.KLIENT.WEBWRF
{
    public class AbortableBackgroundWorker : BackgroundWorker
    {
        private Thread workerThread;

        protected override void OnDoWork(DoWorkEventArgs e)
        {
            // Kept so Abort reaches the thread running DoWork; Abort does nothing before the first
            // DoWork, after DoWork has ended or after an earlier Abort.
            workerThread = Thread.CurrentThread;
            try
            {
                base.OnDoWork(e);
            }
            catch (ThreadAbortException)
            {
                e.Cancel = true; //We must set Cancel property to true!
                Thread.ResetAbort(); //Prevents ThreadAbortException propagation
            }
            finally
            {
                workerThread = null;
            }
        }

        public void Abort()
        {
            if (workerThread != null)
            {
                workerThread.Abort();
                workerThread = null;
            }
        }
    }
}
