/*
 * Holds the inputs and results of one import step. The target document, a private copy of the task
 * list, the level-of-detail value and the group-by-task flag are fixed at construction. Task
 * results, converted features, conversion results and a batch-update flag are written as the
 * import proceeds. The dispatcher is only passed on to StateStepBase.
 */
using System.Collections.Generic;

using Ixsato.Quadri.TaskConnector.GeometryConverter;
using Ixsato.Quadri.TaskConnector.GeometryExtractor;
using Ixsato.Quadri.TaskConnector.Wrapper;
using Ixsato.Revit.QuadriConnector.Core.DB;

using Autodesk.Revit.DB;

using Novapoint.Service.TaskConnector;

using Task = Novapoint.Service.TaskConnector.Task;

namespace Ixsato.Revit.QuadriConnector.Core.Import;

public class ImportStateStep : StateStepBase
{
  #region Fields

  private readonly Document _document;

  private readonly List<Task> _quadriTasks;

  private bool _beginBatchUpdateIsStarted;

  private readonly bool _groupByTask;

  private readonly double _lodValue;

  private List<TaskResult> _taskResults;

  /// <summary>
  /// Unlike the two result lists, this stays null until something assigns ConvertedFeatures.
  /// </summary>
  private FeatureSet _convertedFeatures;

  private List<GeometryConvertionResult> _conversionResults;

  #endregion

  #region Constructors

  public ImportStateStep(System.Windows.Threading.Dispatcher uIDispatcher, Document document, IEnumerable<Task> quadriTasks, double lodValue, bool groupByTask = false)
    : base(uIDispatcher)
  {
    _document = document;
    // Copying into a new list keeps later changes to the caller's sequence away from this step,
    // and a lazy sequence is enumerated once, here.
    _quadriTasks = new List<Task>(quadriTasks);
    _lodValue = lodValue;
    _groupByTask = groupByTask;
    // Both result lists start empty rather than null, so later steps can add to them directly.
    _taskResults = new List<TaskResult>();
    _conversionResults = new List<GeometryConvertionResult>();
  }

  #endregion

  #region Public properties

  public Document Document => _document;

  /// <summary>
  /// Hands out the step's own list, so changes made through this property change the tasks the step
  /// works on.
  /// </summary>
  public List<Task> QuadriTasks => _quadriTasks;

  public bool BeginBatchUpdateIsStarted
  {
    get => _beginBatchUpdateIsStarted;
    set => _beginBatchUpdateIsStarted = value;
  }

  public bool GroupByTask => _groupByTask;

  public double LodValue => _lodValue;

  public List<TaskResult> TaskResults
  {
    get => _taskResults;
    // The internal setter lets only code in this assembly replace the list, while any caller can
    // still add to the list it gets.
    internal set => _taskResults = value;
  }

  public FeatureSet ConvertedFeatures
  {
    get => _convertedFeatures;
    set => _convertedFeatures = value;
  }

  public List<GeometryConvertionResult> ConversionResults
  {
    get => _conversionResults;
    internal set => _conversionResults = value;
  }

  #endregion
}
