using System;
using Ixsato.Core.Progress;

namespace Ixsato.Core.Step;

/// <summary>
/// Represents information about a specific step within a process, encapsulating the step,
/// its progress tracking, and optional coefficient for weighting purposes.
/// </summary>
/// <typeparam name="T">The type of the step implementing the <see cref="IStep"/> interface.</typeparam>
[Obsolete("Use Workers instead.")]
public class StepInformation<T>(T step, IProgression stepProgress, double coef = 1) where T : IStep
{
    public T Step { get; } = step;

    public IProgression StepProgress { get; } = stepProgress;

    public double Coef { get; } = coef;
}
