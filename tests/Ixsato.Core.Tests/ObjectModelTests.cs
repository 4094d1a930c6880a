/*
 * Tests the object-model helpers through small fakes. Person raises property changes through a
 * Listenable, Presenter only raises Cancelled, and Answer completes a dialog with a given text.
 * The tests cover commands that run only what they accept and command requeries tied to property
 * names. They also cover self-detaching notification handlers, undo and redo with transactions,
 * and a dialog task that ends with its answer.
 */
using System.ComponentModel;
using Ixsato.Core.Dialog;
using Ixsato.Core.Listening;
using Ixsato.Core.ObjectModels;
using Ixsato.Core.ObjectModels.Rollback;
using Xunit;

namespace Ixsato.Core.Tests;

public class Person : INotifyPropertyChanged
{
    public Person() => Notifier = new Listenable<Person>(this);

    public Listenable<Person> Notifier { get; }

    /// <summary>
    /// Handlers are stored on the Notifier, so every change it raises reaches PropertyChanged
    /// subscribers.
    /// </summary>
    public event PropertyChangedEventHandler? PropertyChanged
    {
        add => Notifier.PropertyChanged += value;
        remove => Notifier.PropertyChanged -= value;
    }

    private string? _name;

    public string? Name
    {
        get => _name;
        // UpdateProperty raises Name only when the value changes, as the repeated Ada in the
        // requery test shows.
        set => Notifier.UpdateProperty(ref _name, value);
    }
}

public class Presenter : IDialogPresenter
{
    public event EventHandler? Cancelled;
    /// <summary>
    /// Start and End do nothing; only Cancel raises an event.
    /// </summary>
    public void Start() { }
    public void End() { }
    public void Cancel() => Cancelled?.Invoke(this, EventArgs.Empty);
}

public class Answer : IDialogResultProvider<string>
{
    public event DialogResultHandler<string>? Completed;
    public void Give(string text) => Completed?.Invoke(DialogResult.FromResult(text));
}

public class ObjectModelTests
{
    [Fact]
    public void CommandHandlersExecuteOnlyWhatTheyAccept()
    {
        var done = new List<object?>();
        // plain may run only while done is empty, so after its one run CanExecute turns false.
        var plain = new CommandHandler(() => done.Add("plain"), () => done.Count < 1);
        var typed = new CommandHandler<int>(i => done.Add(i), i => i > 0) { ParameterRequired = true };

        plain.Execute(null);
        typed.Execute(2);
        // A string is not an int, so it is skipped without an exception or an entry.
        typed.Execute("not an int");

        Assert.Equal(["plain", 2], done);
        Assert.False(plain.CanExecute(null));
        // ParameterRequired makes a null parameter unacceptable even though the predicate is never
        // asked.
        Assert.Equal((true, false, false), (typed.CanExecute(2), typed.CanExecute(-1), typed.CanExecute(null)));
    }

    [Fact]
    public void CommandUpdateManagerRequeriesCommandsOnTheirPropertyChanges()
    {
        var person = new Person();
        var names = new List<string?>();
        person.PropertyChanged += (_, e) => names.Add(e.PropertyName);
        var command = new CommandHandler(() => { });
        var requeries = 0;
        command.CanExecuteChanged += (_, _) => requeries++;
        var manager = new CommandUpdateManager(person.Notifier.Notifications);
        manager.Add(command, nameof(Person.Name));

        // Only this set requeries: the repeated Ada changes nothing, Other is not registered, and
        // Bob comes after Dispose.
        person.Name = "Ada";
        person.Name = "Ada";
        person.Notifier.NotifyPropertyChanged("Other");
        manager.Dispose();
        person.Name = "Bob";

        Assert.Equal(1, requeries);
        Assert.Equal(["Name", "Other", "Name"], names);
    }

    [Fact]
    public void NotificationHandlersReceiveTheirEventUntilDetached()
    {
        var person = new Person();
        var seen = new List<string>();
        person.Notifier.Notifications.AddPropertyChangedHandler(nameof(Person.Name), (sender, e) =>
        {
            seen.Add($"{sender.Name} {e.EventName}");
            // Detaching inside the handler removes it before Bob, so only the first change is
            // seen.
            e.Detach();
        });

        person.Name = "Ada";
        person.Name = "Bob";

        Assert.Equal(["Ada NameChanged"], seen);
    }

    [Fact]
    public void UndoAndRedoReplayActions()
    {
        var manager = new UserActionManager();
        var value = 0;
        Assert.Null(manager.UndoActionName);
        // On an empty history Undo and Redo do nothing.
        manager.Undo();
        manager.Redo();

        manager.Do("one", () => value = 1, () => value = 0);
        manager.Do("two", () => value = 2, () => value = 1);
        // Two actions leave value 2; Undo runs two's undo, giving 1, with one left to undo and two
        // to redo.
        manager.Undo();
        Assert.Equal((1, "one", "two"), (value, manager.UndoActionName, manager.RedoActionName));
        manager.Redo();
        Assert.Equal(2, value);
        manager.UndoAll();
        Assert.Equal((0, false, true), (value, manager.CanUndo, manager.CanRedo));
        // A new action after undoing drops the redo history.
        manager.Do("three", () => value = 3, () => value = 0);
        Assert.False(manager.CanRedo);
    }

    [Fact]
    public void ACommittedTransactionIsOneEntryAndARolledBackOneLeavesNothing()
    {
        var manager = new UserActionManager();
        var values = new List<int>();
        using (var transaction = manager.BeginTransaction("batch"))
        {
            manager.Do("add 1", () => values.Add(1), () => values.Remove(1));
            manager.Do("add 2", () => values.Add(2), () => values.Remove(2));
            transaction.Commit();
            // A second Commit throws; Assert.Throws demands exactly Exception, not a subclass.
            Assert.Throws<Exception>(() => transaction.Commit());
        }
        Assert.Equal("batch", manager.UndoActionName);
        // Undoing the single batch entry reverses both actions.
        manager.Undo();
        Assert.Empty(values);
        manager.Redo();
        Assert.Equal([1, 2], values);

        var rolledBack = manager.BeginTransaction("lost");
        // Only one transaction may be open at a time.
        Assert.Throws<InvalidOperationException>(() => manager.BeginTransaction("second"));
        manager.Do("add 3", () => values.Add(3), () => values.Remove(3));
        // Disposing without Commit rolls back: 3 is gone from the values and batch is still the
        // last entry.
        rolledBack.Dispose();
        Assert.Equal([1, 2], values);
        Assert.Equal("batch", manager.UndoActionName);
    }

    [Fact]
    public void AShownDialogEndsWithItsAnswer()
    {
        var presenter = new Presenter();
        var answer = new Answer();
        var shown = presenter.ShowDialog(answer);

        answer.Give("yes");

        // ShowDialog returns a task that completes once the answer arrives; a Cancel afterwards
        // leaves its result as it was.
        Assert.True(shown.Wait(TimeSpan.FromSeconds(5)));
        presenter.Cancel();
        Assert.Equal((true, "yes"), (shown.Result.HasResult, shown.Result.Result));
    }
}
