/*
 * Kinds of calculation basis; Invalid is zero, so default values read as Invalid.
 */
namespace Ixsato.Quadri.TaskConnector.DB
{
    public enum CalculationBasisType
    {
        Invalid = 0,
        ByTask,
        OneTask,
        NoTask
    }
}
