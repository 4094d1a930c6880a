/*
 * Settings pages valued from zero; ParameterFilter aliases ParametersFilter, so CuttingModel is
 * two.
 */
namespace Ixsato.Revit.QuadriConnector.Core.UI.ViewModels.EditConfigurationWindow
{
    public enum SettingPages
    {
        ElementFilter,
        ParametersFilter,
        ParameterFilter = ParametersFilter,
        CuttingModel
    }

}
