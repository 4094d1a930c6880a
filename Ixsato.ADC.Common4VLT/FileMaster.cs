using System.Collections.Generic;
using System.Linq;
using Autodesk.Connectivity.WebServices;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;

namespace Ixsato.ADC.Common4VLT
{
    /// <summary>
    /// File operations of the Vault add-ins that the framework does not offer in one call.
    /// </summary>
    public static class FileMaster
    {
        /// <summary>
        /// Writes the given property values (property definition id → value) to the file as a new
        /// version with the comment, and returns that version.
        /// </summary>
        public static File UpdateProperties(Connection connection, File file, Dictionary<long, object> properties, string comment)
        {
            var parameters = new PropInstParamArray
            {
                Items = properties.Select(p => new PropInstParam { PropDefId = p.Key, Val = p.Value }).ToArray()
            };
            return connection.WebServiceManager.DocumentService.UpdateFileProperties(new[] { file.MasterId }, new[] { parameters }, comment).First();
        }
    }
}
