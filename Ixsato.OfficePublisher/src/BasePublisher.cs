/*
 * Shared base for the Word and Excel publishers: it keeps the COM application object that a
 * subclass creates, the visibility flag given at construction, and reflection wrappers that get or
 * set properties and call methods by name, plus a process-killing fallback for failed shutdowns.
 */
using System;
using System.Diagnostics;
using System.Reflection;

namespace Ixsato.OfficePublisher
{
    abstract class BasePublisher : Interfaces.IOfficePublisher
    {
        public BasePublisher(bool visibleApplication = false)
        {
            ResultMessage = string.Empty;
            VisibleApplication = visibleApplication;
        }

        public string ResultMessage { get; set; }
        internal bool VisibleApplication { get; private set; }

        internal object OfficeApplication { get; set; }

        internal string WordApplicationProgId => "Word.Application";
        internal string ExcelApplicationProgId => "Excel.Application";

        public abstract void Publishing(PdfOptions pdfOption);

        /// <summary>
        /// Resolved through Type.InvokeMember at run time, so a misspelled member name fails only
        /// when the call is made.
        /// </summary>
        internal void SetProperty(object obj, string sProperty, object oValue) => obj.GetType().InvokeMember(sProperty, BindingFlags.SetProperty, null, obj, [oValue]);

        internal object GetProperty(object obj, string sProperty) => obj.GetType().InvokeMember(sProperty, BindingFlags.GetProperty, null, obj, null);

        internal object InvokeMethod(object obj, string sProperty, object[] oParam) => obj.GetType().InvokeMember(sProperty, BindingFlags.InvokeMethod, null, obj, oParam);

        internal void KillProcesses(string applicationName)
        {
            try
            {
                // Every process with this name is targeted, not only the one this publisher
                // started; the first failure stops the loop and is swallowed.
                var processes = Process.GetProcessesByName(applicationName);

                if (processes != null)
                {
                    for (int i = 0; i < processes.Length; i++)
                    {
                        processes[i].Kill();
                        processes[i].WaitForExit();
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
