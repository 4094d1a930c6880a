/*
 * Runs iLogic rules through the iLogic add-in's automation object, which it finds among Inventor's
 * add-ins by a fixed class id and calls by member name with reflection. No compile-time reference
 * to iLogic is needed. RunExternalRuleWithArguments is the only public call, and it passes the
 * document, rule file path and argument map straight through.
 */
using Inventor;
using System;
using System.Reflection;

namespace Ixsato.InventorPublisher
{
    internal class iLogicExtensions
    {
        private readonly dynamic iLogicAutoObj;

        private readonly Type iLogicType;
        private readonly Inventor.Application InvApp;

        #region Contructor

        public iLogicExtensions(Inventor.Application invApp)
        {
            InvApp = invApp;
            ApplicationAddIn iLogicAddIn = InvApp.ApplicationAddIns.get_ItemById("{3BDD8D79-2179-4B11-8A5A-257B1C0263AC}");
            // Automation exposes the add-in's scriptable object, and its runtime type is kept so
            // InvokeMember can call into it by name.
            iLogicAutoObj = iLogicAddIn.Automation;
            this.iLogicType = iLogicAutoObj.GetType();
        }

        #endregion Contructor

        public void RunExternalRuleWithArguments(Document document, string ruleName, NameValueMap ruleArgs)
        {
            InvokeMethod("RunExternalRuleWithArguments", document, ruleName, ruleArgs);
        }

        #region Methods
        /// <summary>
        /// These overloads pack one to four arguments into an array for the general form below.
        /// </summary>
        private void InvokeMethod(string methodName, dynamic arg)
        {
            InvokeMethod(methodName, new dynamic[] { arg });
        }

        private void InvokeMethod(string methodName, dynamic arg0, dynamic arg1)
        {
            InvokeMethod(methodName, new dynamic[] { arg0, arg1 });
        }

        private void InvokeMethod(string methodName, dynamic arg0, dynamic arg1, dynamic arg2)
        {
            InvokeMethod(methodName, new dynamic[] { arg0, arg1, arg2 });
        }

        private void InvokeMethod(string methodName, dynamic arg0, dynamic arg1, dynamic arg2, dynamic arg3)
        {
            InvokeMethod(methodName, new dynamic[] { arg0, arg1, arg2, arg3 });
        }

        private void InvokeMethod(string methodName, dynamic[] args)
        {
            // InvokeMember on a COM object's runtime type dispatches by name at run time, so a
            // misspelled name or wrong arguments surface only as an exception here; any return
            // value is dropped.
            this.iLogicType.InvokeMember(methodName, BindingFlags.InvokeMethod, null, iLogicAutoObj, args);
        }

        private NameValueMap GetRuleArgs(dynamic arg0)
        {
            return GetRuleArgs(new dynamic[] { arg0 });
        }

        private NameValueMap GetRuleArgs(dynamic arg0, dynamic arg1)
        {
            return GetRuleArgs(new dynamic[] { arg0, arg1 });
        }

        private NameValueMap GetRuleArgs(dynamic arg0, dynamic arg1, dynamic arg2)
        {
            return GetRuleArgs(new dynamic[] { arg0, arg1, arg2 });
        }

        private NameValueMap GetRuleArgs(dynamic arg0, dynamic arg1, dynamic arg2, dynamic arg3)
        {
            return GetRuleArgs(new dynamic[] { arg0, arg1, arg2, arg3 });
        }

        private NameValueMap GetRuleArgs(dynamic[] args)
        {
            // Builds a map with keys arg0, arg1 and so on in argument order; for example, two
            // values give arg0 and arg1.
            NameValueMap result = InvApp.TransientObjects.CreateNameValueMap();
            for (int i = 0; i < args.Length; i++)
            {
                result.Add("arg" + i, args[i]);
            }
            return result;
        }
        #endregion Methods
    }
}
