/*
 * Tests the step runner and the progress types. RunableStepCollection runs StepAction delegates in
 * order on one shared state object, and each step has its own progression whose events Record
 * turns into an ordered list of strings. CompositeProgression averages its child parts, Constrain
 * splits one child among named progressions, Progression counts units between BeginTask and
 * EndTask, and WrappedCompositeProgression forwards every event to a target progression.
 */
using Ixsato.Core.Progress;
using Ixsato.Core.Step;
using Xunit;

#pragma warning disable CS0618 // the step runner is obsolete but still used

namespace Ixsato.Core.Tests;

public class StepTests
{
    /// <summary>
    /// Record subscribes to all four events, writing each as the name followed by the event. It
    /// returns the list it was given, so a test can create the list and record into it in one
    /// expression.
    /// </summary>
    private static List<string> Record(IProgression progression, string name, List<string> events)
    {
        progression.Begin += (_, _) => events.Add(name + " begin");
        progression.ProgressChanged += (_, e) => events.Add($"{name} {e.Progress}");
        progression.Completed += (_, _) => events.Add(name + " done");
        progression.Abort += (_, e) => events.Add($"{name} abort {e.Exception?.Message}");
        return events;
    }

    [Fact]
    public void StepsRunInOrderOnASharedStateAndReportTheirProgress()
    {
        var steps = new RunableStepCollection<List<string>>();
        steps.Add(new StepAction<List<string>>("one", (s, p, _) => s.Add("one")));
        steps.Add(new StepAction<List<string>, CompositeProgression>("two", (s, p, _) =>
        {
            // A part of 4 units with one completed gives 1 / 4 = 0.25, which appears as "two 0.25"
            // in the events.
            var part = p.CreatePart(4);
            part.CompleteOne("a");
            s.Add("two after " + s.Count);
        }));
        var events = new List<string>();
        // Only this read-only view exposes each step's progression, and its events must be
        // subscribed before the run starts.
        foreach (var info in (IReadOnlyList<StepInformation<IStep>>)steps)
            Record(info.StepProgress, info.Step.Title, events);
        var state = new List<string>();

        steps.RunStepAsync(state).Wait();

        // "two after 1" shows that the second step sees the item the first step added to the
        // shared state.
        Assert.Equal(["one", "two after 1"], state);
        // Each step reports 0 when it begins and 1 before it completes, around any progress of its
        // own.
        Assert.Equal(["one begin", "one 0", "one 1", "one done", "two begin", "two 0", "two 0.25", "two 1", "two done"], events);
        Assert.False(steps.Running);
    }

    [Fact]
    public void AFailingStepAbortsAndStopsTheRun()
    {
        var steps = new RunableStepCollection<List<string>>();
        steps.Add(new StepAction<List<string>>("bad", (_, _, _) => throw new InvalidOperationException("broken")));
        steps.Add(new StepAction<List<string>>("next", (s, _, _) => s.Add("next")));
        var events = new List<string>();
        Record(((IReadOnlyList<StepInformation<IStep>>)steps)[0].StepProgress, "bad", events);
        var state = new List<string>();

        var run = steps.RunStepAsync(state);

        // Waiting on the run wraps the step's exception in an AggregateException.
        var error = Assert.Throws<AggregateException>(() => run.Wait());
        Assert.IsType<InvalidOperationException>(error.InnerException);
        // The failing step raises Abort with the exception message and still reports 1 afterwards,
        // but never raises Completed. The empty state shows that "next" never ran.
        Assert.Equal(["bad begin", "bad 0", "bad abort broken", "bad 1"], events);
        Assert.Empty(state);
        // Adding the existing first step at index -1 is refused with InvalidOperationException.
        Assert.Throws<InvalidOperationException>(() => steps.Add(steps[0], -1));
    }

    [Fact]
    public void CompositeProgressionAveragesItsChildrenAndConstrainedSharesAddUp()
    {
        var composite = new CompositeProgression();
        var reported = new List<double>();
        composite.ProgressChanged += (_, e) => reported.Add(e.Progress);

        var counted = composite.CreatePart(2);
        var constrained = composite.Constrain(0.5);
        counted.ReportProgress(1);
        constrained.ProgressionFor("first").CompleteTotal();
        constrained.ProgressionFor("second").RaiseProgressChanged(1);

        // The composite has two children, so each reported value is their average. After counted
        // reaches 1/2 the average is (0.5 + 0) / 2 = 0.25. Completing "first" fills half of the
        // constrained child, giving (0.5 + 0.5) / 2 = 0.5, and "second" fills the rest, giving
        // (0.5 + 1) / 2 = 0.75.
        Assert.Equal([0.25, 0.5, 0.75], reported);
        Assert.Equal(1, counted.Part.Completed);
        Assert.Equal(2, composite.Count);
        Assert.Same(counted, composite[0]);
        // Progress values above 1 are rejected.
        Assert.Throws<ArgumentOutOfRangeException>(() => counted.RaiseProgressChanged(1.5));
    }

    [Fact]
    public void TaskProgressionCountsUnitsBetweenBeginAndEnd()
    {
        var progression = new Progression();
        var events = Record(progression, "task", new List<string>());

        progression.BeginTask(4, "convert");
        progression.ReportProgress(1);
        // A report past the 4 units announced by BeginTask comes out as 1, never above it.
        progression.ReportProgress(5);
        progression.EndTask();

        Assert.Equal(["task begin", "task 0.25", "task 1", "task done"], events);
        Assert.Equal("convert", progression.Name);
    }

    [Fact]
    public void WrappedProgressionForwardsEveryEvent()
    {
        var target = new Progression();
        var events = Record(target, "target", new List<string>());
        var wrapped = new WrappedCompositeProgression(target);

        wrapped.RaiseBegin();
        // A part of one unit with one unit completed reports 1, and that value reaches the target
        // unchanged.
        wrapped.CreatePart(1).CompleteOne(null);
        wrapped.RaiseAborted(new Exception("stop"));

        Assert.Equal(["target begin", "target 1", "target abort stop"], events);
    }
}
