using Ixsato.Core.Progress;

namespace Ixsato.Core.Step;

/// <summary>
///  Represents an abstract step in a workflow process that operates with a specified state type
/// and can be executed with progress tracking and cancellation support.
/// </summary>
/// <typeparam name="TState">
/// The type of the state object used during the execution of the step.
/// </typeparam>
[Obsolete("Use Workers instead.")]
public abstract class Step<TState> : Step<TState, Progression>
{
    public Step(string title) : base(title) { }
}

/// <summary>
/// Represents a step in a workflow process, responsible for executing tasks with tracked progress.
/// </summary>
/// <typeparam name="TState">
/// The type of the state object used during the execution of the step.
/// </typeparam>
/// <typeparam name="TStepProgress">
/// The type of progress object used to track and report the progress of the step's execution.
/// Must implement <see cref="IProgression"/> and provide a parameterless constructor.
/// </typeparam>
[Obsolete("Use Workers instead.")]
public abstract class Step<TState, TStepProgress> : IStep<TState, TStepProgress>
    where TStepProgress : IProgression, new()
{
    protected abstract void _execute(TState state, TStepProgress stepProgress, CancellationToken token);

    #region Constructors

    /// <summary>
    /// Blank or whitespace titles are rejected as well as null.
    /// </summary>
    public Step(string title)
    {
        if (string.IsNullOrWhiteSpace(title))
            throw new ArgumentNullException(nameof(title));
        Title = title;
    }

    #endregion

    #region Properties

    public string Title { get; }

    #endregion

    #region IStep

    /// <summary>
    /// The progress passed in must be of type TStepProgress, or the cast throws
    /// InvalidCastException. The collection always passes the object this step's
    /// GenerateStepProgress made, so the cast holds there.
    /// </summary>
    public void Execute(TState state, IProgression stepProgress, CancellationToken token)
    {
        _execute(state, (TStepProgress)stepProgress, token);
    }

    /// <summary>
    /// Each call gives a new progress object; the collection calls it once when the step is added
    /// or set.
    /// </summary>
    TStepProgress IStep<TState, TStepProgress>.GenerateStepProgress() => new();

    #endregion
}
