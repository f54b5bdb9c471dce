/*
 * Windows service entry point that owns one WELSATRAAccounts collection and forwards control
 * events to it; every handler except OnStart does nothing until a start has created the
 * collection.
 */
using System.ServiceProcess;
using WELSATRA.Common;

namespace WELSATRA.Service
{
    public partial class WELSATRAService : ServiceBase
    {
        #region Fields

        private WELSATRAAccounts _WELSATRAAccounts;

        #endregion Fields

        #region Constructors

        public WELSATRAService()
        {
            this.InitializeComponent();
        }

        #endregion Constructors

        #region Methods

        protected override void OnContinue()
        {
            if (_WELSATRAAccounts != null)
            {
                _WELSATRAAccounts.Continue();
            }
        }

        protected override void OnPause()
        {
            if (_WELSATRAAccounts != null)
            {
                _WELSATRAAccounts.Pause();
            }
        }

        protected override void OnShutdown()
        {
            if (_WELSATRAAccounts != null)
            {
                _WELSATRAAccounts.Shutdown();
            }
        }

        protected override void OnStart(string[] args)
        {
            // A collection left from an earlier start is shut down first, so its worker threads
            // end before the accounts are reloaded from the database.
            if (_WELSATRAAccounts != null)
            {
                _WELSATRAAccounts.Shutdown();
            }

            _WELSATRAAccounts = new WELSATRAAccounts();
            _WELSATRAAccounts.Start();
        }

        /// <summary>
        /// Stop aborts the threads but keeps the collection, which the next OnStart shuts down and
        /// replaces.
        /// </summary>
        protected override void OnStop()
        {
            if (_WELSATRAAccounts != null)
            {
                _WELSATRAAccounts.Stop();
            }
        }

        #endregion Methods
    }
}
