/*
 * Obtains an Inventor Application COM object and keeps it usable. It either attaches to a running
 * instance through the COM running object table or creates one from the Inventor ProgID, then
 * records the process id behind the main window. Each read of GetInventor, under a lock, creates
 * the object if needed and recreates it if that process has gone. It then waits for Ready; if
 * Inventor stays unready, or reading Ready fails, the process is killed and a new instance is
 * obtained. Instances are always made visible, and SilentOperation follows SilentMode.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security;
using System.Threading;

namespace Ixsato.InventorPublisher
{
    /// <summary>
    /// Provides centralized access to an Inventor Application object.
    /// The application object can be created via one of two methods:
    /// 
    /// 1: Create new instance where "startVisible" parameter controls whether
    ///    Inventor is launched visibly or not.
    /// 
    /// 2: Connect to an existing version. If "useExistingInstance" parameter
    ///    is true and there's an existing version of Inventor running, it
    ///    will be returned.  Otherwise a new instance will be created.
    /// 
    /// The timeout parameter for both methods controls how long to wait while
    /// connecting to an existing instance, starting a new instance, or waiting
    /// for Inventor to be available in the COM system (see
    /// IInventorApplicationServer_Ready.htm).
    /// </summary>
    internal class InventorApplicationServer : IInventorApplicationServer
    {
        private string progID = "Inventor.Application";
        /// <summary>
        /// Serialises GetInventor so concurrent callers cannot create or restart instances at the
        /// same time.
        /// </summary>
        private readonly object iAppLock = new object();
        /// <summary>
        /// Id of the process owning Inventor's main window, filled by GetInventorApp; it is 0 until
        /// the first instance is obtained, and GetInventor and RestartInventor use it to find the
        /// process.
        /// </summary>
        private uint processID;
        /// <summary>
        /// Timeout in seconds, which WaitForReady turns into a number of 100 ms polls.
        /// </summary>
        private int startTimeout = 60;
        private bool startVisible = true;
        private Inventor.Application _iApp;
        private bool useExistingInstance;

        /// <summary>
        /// Defaults are a 60-second timeout, a visible start and SilentMode off.
        /// </summary>
        public InventorApplicationServer(bool useExistingInstance)
            : this(60, useExistingInstance)
        {
        }

        public InventorApplicationServer(int startTimeout, bool useExistingInstance)
            : this(startTimeout, useExistingInstance, true, false)
        {
        }

        public InventorApplicationServer(int startTimeout, bool useExistingInstance, bool startVisible, bool silentMode)
        {
            this.startTimeout = startTimeout;
            this.useExistingInstance = useExistingInstance;
            this.StartVisible = startVisible;
            this.SilentMode = silentMode;
        }

        [SupportedOSPlatform("windows")]
        internal Inventor.Application GetInventor
        {
            get
            {
                lock (this.iAppLock)
                {
                    if (this._iApp == null)
                    {
                        this._iApp = this.GetInventorApp(this.startTimeout, true, this.useExistingInstance);
                    }
                    try
                    {
                        // If the recorded process no longer exists, GetProcessById throws, and the
                        // catch obtains a fresh application in its place.
                        System.Diagnostics.Process.GetProcessById((int)this.processID);
                    }
                    catch
                    {
                        this._iApp = this.GetInventorApp(this.startTimeout, true, this.useExistingInstance);
                    }
                    try
                    {
                        // Reading Ready on a dead COM server throws; that lands in the catch and
                        // forces a restart, just as still being unready after the full wait does.
                        if (!this._iApp.Ready)
                        {
#pragma warning disable CA1303
                            Console.WriteLine($"{DateTime.Now} - Inventor not ready");
#pragma warning restore CA1303
                            this.WaitForReady(this._iApp, this.startTimeout);
                            if (!this._iApp.Ready)
                            {
                                this.RestartInventor(this.startTimeout);
                            }
                        }
                    }
                    catch
                    {
                        this.RestartInventor(this.startTimeout);
                    }
                    return this._iApp;
                }
            }
        }

        public virtual int StartTimeout
        {
            get
            {
                return this.startTimeout;
            }
            set
            {
                this.startTimeout = value;
            }
        }

        public virtual bool StartVisible
        {
            get
            {
                return this.startVisible;
            }
            set
            {
                this.startVisible = value;
            }
        }

        public virtual bool UseExistingInstance
        {
            get
            {
                return this.useExistingInstance;
            }
            set
            {
                this.useExistingInstance = value;
            }
        }

        public bool SilentMode { get; set; }

        private void WaitForReady(Inventor.Application invApp, int timeout)
        {
            // Polls every 100 ms up to timeout * 10 times, so 60 gives 600 polls, about one
            // minute. It returns as soon as Ready is true and returns quietly on timeout, leaving
            // the caller to check Ready. A timeout of 0 or less does not wait at all.
            for (var i = 0; !invApp.Ready && i < (timeout * 10); i++)
            {
                Thread.Sleep(100);
            }
        }

        [SupportedOSPlatform("windows")]
        private void RestartInventor(int timeout)
        {
            // Errors from finding or killing the process are ignored, for example when it has
            // already exited. The cached object is cleared either way before a new one is
            // obtained. With useExistingInstance true, this may attach to another running instance
            // instead of starting one.
            try
            {
                System.Diagnostics.Process invProc = System.Diagnostics.Process.GetProcessById((int)this.processID);
                invProc?.Kill();
            }
            catch
            {
            }
            finally
            {
                this._iApp = null;
            }
            this._iApp = this.GetInventorApp(timeout, true, this.useExistingInstance);
        }

        [SupportedOSPlatform("windows")]
        private Inventor.Application GetInventorApp(int timeout, bool visible, bool useExisting)
        {
            Inventor.Application app;
            // Attaching throws when no instance is registered, because the imports use PreserveSig
            // false; that case falls back to starting a new instance.
            if (useExisting)
            {
                try
                {
                    app = InventorConnector.GetInventorInstance() as Inventor.Application;
                }
                catch
                {
                    app = this.StartNewInstance(timeout);
                }
            }
            else
            {
                app = this.StartNewInstance(timeout);
            }
            app.Visible = visible;
            app.SilentOperation = this.SilentMode;
            // Records the process behind the main window handle; GetInventor and RestartInventor
            // rely on this id to check on or kill Inventor.
            GetWindowThreadProcessId(app.MainFrameHWND, out this.processID);
            return app;
        }

        [SupportedOSPlatform("windows")]
        private Inventor.Application StartNewInstance(int timeout)
        {
            // Throws InvalidOperationException if the ProgID is not registered and
            // InvalidCastException if the created object is not an Inventor Application; the new
            // instance is then given up to the timeout to become ready.
            Inventor.Application app = Activator.CreateInstance(Type.GetTypeFromProgID(this.progID) ?? throw new InvalidOperationException("Cannot get Inventor ProgID"))
                                           as Inventor.Application
                                       ?? throw new InvalidCastException("Cannot create Inventor instance");
            this.WaitForReady(app, timeout);
            return app;
        }

        /// <summary>
        /// P/Invoke helpers for attaching to a running instance; with PreserveSig false, a failing
        /// HRESULT is raised as an exception rather than returned.
        /// </summary>
        internal static class InventorConnector
        {
            [DllImport("ole32.dll", PreserveSig = false)]
            [SuppressUnmanagedCodeSecurity]
            public static extern void CLSIDFromProgIDEx([MarshalAs(UnmanagedType.LPWStr)] string progId, out Guid clsid);

            [DllImport("ole32.dll", PreserveSig = false)]
            [SuppressUnmanagedCodeSecurity]
            public static extern void CLSIDFromProgID([MarshalAs(UnmanagedType.LPWStr)] string progId, out Guid clsid);

            [SuppressUnmanagedCodeSecurity()]
            [DllImport("oleaut32.dll", PreserveSig = false)]
            public static extern void GetActiveObject(ref Guid rclsid, IntPtr reserved, [MarshalAs(UnmanagedType.Interface)] out object ppunk);

            public static object GetInventorInstance()
            {
                string progId = "Inventor.Application";
                // The Ex lookup is tried first; any failure in it or in GetActiveObject retries
                // with the plain CLSIDFromProgID, and a second failure propagates to
                // GetInventorApp.
                try
                {
                    CLSIDFromProgIDEx(progId, out Guid clsid);
                    GetActiveObject(ref clsid, IntPtr.Zero, out object inventorAppObj);
                    return inventorAppObj;
                }
                catch
                {
                    CLSIDFromProgID(progId, out Guid clsid);
                    GetActiveObject(ref clsid, IntPtr.Zero, out object inventorAppObj);
                    return inventorAppObj;
                }
            }
        }

        [DllImport("user32.dll")]
        private static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint lpdwProcessId);
    }
}
