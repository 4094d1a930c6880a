using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Ixsato.Core.Workers;

/// <summary>
///   This interface defines the behavior of a worker that can execute tasks and track progress.
/// </summary>
/// <seealso cref="Ixsato.Core.Progress.IProgression" />
public interface IWork : Progress.IProgression, INotifyPropertyChanged
{
  #region Properties

  /// <summary>
  ///   Gets or sets the dictionary of worker exceptions for each worker.
  /// </summary>
  IDictionary<string, Exception>? WorkerExceptions { get; set; }

  /// <summary>
  ///   Gets the composite progression used to track the progress of a composite task.
  /// </summary>
  Progress.CompositeProgression? CompositeProgression { get; }

  #endregion Properties

  #region Methods
  /// <summary>
  /// Determine from a context if the worker is executable.
  /// </summary>
  /// <param name="context">The context.</param>
  /// <returns><c>true</c> if executable; <c>false</c> otherwise.</returns>
  bool IsExecutable(IWorkContext context);

  /// <summary>
  /// Execute the work using the given context.
  /// </summary>
  /// <param name="context">The context.</param>
  /// <returns>The work result.</returns>
  WorkerResult Execute(IWorkContext context);
  #endregion Methods
}

/// <summary>
///   This interface defines the behavior of a worker that can execute tasks and track progress.
/// </summary>
/// <typeparam name="TContext">Type of the context.</typeparam>
public interface IWork<in TContext> : IWork
  where TContext : IWorkContext
{
  #region Methods
  /// <summary>
  /// Determine from a typed context if the worker is executable.
  /// </summary>
  /// <param name="context">The context.</param>
  /// <returns><c>true</c> if executable; <c>false</c> otherwise.</returns>
  bool IsExecutable(TContext context);

  /// <summary>
  /// Execute the work using the given context.
  /// </summary>
  /// <param name="context">The context.</param>
  /// <returns>The work result.</returns>
  WorkerResult Execute(TContext context);
  #endregion Methods
}
