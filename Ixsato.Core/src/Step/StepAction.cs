using System.Threading;
using Ixsato.Core.Progress;

namespace Ixsato.Core.Step;

/// <summary>
/// Represents a specialized step in a workflow process, wrapping a user-defined
/// delegate to encapsulate logic execution with progress tracking.
/// Extends the base functionality of the <see cref="Step{TState, TStepProgress}"/> class
/// with specific handling of a provided execution action.
/// </summary>
/// <typeparam name="TState">
/// The type of the state object used during the execution of the step.
/// </typeparam>
[Obsolete("Use Workers instead.")]
    public class StepAction<TState> : StepAction<TState, Progression>
{
    /// <summary>
    /// Shorthand for steps that report through the plain Progression type.
    /// </summary>
    public StepAction(string name, Action<TState, Progression, CancellationToken> executeAction) : base(name, executeAction)
    {
    }
}

/// <summary>
/// Represents a specialized step in a workflow process, wrapping a user-defined
/// delegate to encapsulate logic execution with progress tracking.
/// Extends the base functionality of the <see cref="Step{TState, TStepProgress}"/> class
/// with specific handling of a provided execution action.
/// </summary>
/// <typeparam name="TState">
/// The type of the state object used during the execution of the step.
/// </typeparam>
/// <typeparam name="TStepProgress">
/// The type of progress object used to track and report the progress of the step's execution.
/// Must implement <see cref="IProgression"/> and provide a parameterless constructor.
/// </typeparam>
[Obsolete("Use Workers instead.")]
public class StepAction<TState, TStepProgress> : Step<TState, TStepProgress>
    where TStepProgress : IProgression, new()
{
    #region Constructors

    /// <summary>
    /// The name becomes the step title, so it must not be blank; a null action throws straight
    /// away.
    /// </summary>
    public StepAction(string name, Action<TState, TStepProgress, CancellationToken> executeAction)
        : base(name)
    {
        ExecuteAction = executeAction ?? throw new ArgumentNullException(nameof(executeAction));
    }

    #endregion

    #region Properties

    public Action<TState, TStepProgress, CancellationToken> ExecuteAction { get; }

    #endregion

    #region Step<TState, TStepProgress>

    protected override void _execute(TState state, TStepProgress stepProgress, CancellationToken token)
    {
        // Exceptions from the action reach the collection, which reports them on the step's
        // progress and stops the run.
        ExecuteAction(state, stepProgress, token);
    }

    #endregion
}
