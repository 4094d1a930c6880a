/*
 * Registers a design task template named after a directory and located at its full path.
 * RegisterConnectorTemplate throws on failure, while TryRegisterConnectorTemplate catches every
 * exception and returns false.
 */
using System;
using System.IO;
using Novapoint.Service.TaskConnector;

namespace Ixsato.Quadri.TaskConnector.Helpers
{
    public static class QuadriTemplateHelper
    {
        public static bool TryRegisterConnectorTemplate(string templateDirectoryPath)
        {
            try
            {
                RegisterConnectorTemplate(templateDirectoryPath);
                return true;
            }
            catch
            {
                return false;
            }
        }
        public static void RegisterConnectorTemplate(string templateDirectoryPath)
        {
            // This check runs before the transaction starts, so a missing directory never opens
            // one.
            if (!Directory.Exists(templateDirectoryPath))
            {
                throw new System.Exception(message: "template directory not found");
            }
            var templateDirectoryInfo = new DirectoryInfo(templateDirectoryPath);
            // The registration runs inside a transaction and the connection is always closed
            // afterwards. If registration throws, the transaction is still ended and the connection
            // is still closed.
            TaskConnectionManager.StartTransaction();
            try
            {
                // DirectoryInfo.Name is the last path segment, so templates/Road registers under
                // the name Road.
                TaskConnectionManager.RegisterGeneralDesignTaskTemplate("", templateDirectoryInfo.Name, templateDirectoryInfo.FullName);
            }
            finally
            {
                // The inner finally makes Disconnect run even if EndTransaction itself throws.
                try
                {
                    TaskConnectionManager.EndTransaction();
                }
                finally
                {
                    TaskConnectionManager.Disconnect();
                }
            }
        }
    }
}
