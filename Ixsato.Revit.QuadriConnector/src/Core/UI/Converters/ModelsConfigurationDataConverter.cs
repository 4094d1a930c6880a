/*
 * Turns each ModelsConfigurationData into a new ModelsConfigurationDataVM that wraps it, through
 * the shared IConverter interface.
 */
using System;
using Ixsato.Core.Converters;
using Ixsato.Revit.QuadriConnector.Core.DB;
using Ixsato.Revit.QuadriConnector.Core.UI.ViewModels;

namespace Ixsato.Revit.QuadriConnector.Core.UI.Converters
{
    public class ModelsConfigurationDataConverter : IConverter<ModelsConfigurationData, ModelsConfigurationDataVM>
    {
        public ModelsConfigurationDataVM Convert(ModelsConfigurationData objectBase)
        {
            return new ModelsConfigurationDataVM(objectBase);
        }
    }
}
