using Ixsato.Core.Progress;
using System.Threading;
using System;

namespace Ixsato.Core.Step;

/// <summary>
///   This interface defines a step in a process, with a title.
/// </summary>
[Obsolete("Use Workers instead.")]
public interface IStep
{
  /// <summary>
  ///   Gets the title of the Step.
  /// </summary>
  /// <value>The title.</value>
  string Title { get; }
}

/// <summary>
///   This interface defines a step in a process that takes a state, executes an operation, and
///   reports its progress.
/// </summary>
/// <typeparam name="TState">The type of the state involved in the step.</typeparam>
/// <typeparam name="TStepProgress">The type of the progress.</typeparam>
[Obsolete("Use Workers instead.")]
public interface IStep<in TState, out TStepProgress> : IStep
  where TStepProgress : IProgression
{
  /// <summary>
  ///   Executes the specified state.
  /// </summary>
  /// <param name="state">The state.</param>
  /// <param name="stepProgress">The progression of the step.</param>
  /// <param name="token">The cancellation token.</param>
  void Execute(TState state, IProgression stepProgress, CancellationToken token);

  /// <summary>
  /// Generates the step progress.
  /// </summary>
  /// <returns>A generated progress.</returns>
  TStepProgress GenerateStepProgress();
}
