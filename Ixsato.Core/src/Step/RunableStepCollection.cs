/*
 * Keeps an ordered, observable list of steps that share one state object and runs them one after
 * another on a long-running task. Each step is stored with a progress object made by the step and
 * a non-negative weight. The collection exposes two views of that list: the steps alone, and
 * read-only StepInformation<IStep> records. A Running flag, read and written under the inner
 * list's SyncRoot, refuses every mutation while a run is in progress and refuses a second
 * concurrent run. Disposal goes through a dispose token, supplied by the caller or owned by the
 * collection, and clears all event subscribers.
 */
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using Ixsato.Core.Collections.Generic;
using Ixsato.Core.Progress;

namespace Ixsato.Core.Step;

/// <summary>
///     Represents a collection of steps that can be executed asynchronously, providing thread-safe mechanisms
///     to manage the execution state and ensure single-run behavior.
/// </summary>
[Obsolete("Use Workers instead.")]
public class RunableStepCollection<TState> : IObservableCollection<IStep<TState, IProgression>>,
    IReadOnlyObservableCollection<StepInformation<IStep>>
{
    /// <summary>
    /// Set only when the collection created its own token; Dispose needs it and throws without it.
    /// </summary>
    private readonly IDisposeTokenSource? _disposeTokenSource;
    private readonly IDisposeToken _disposeToken;
    private bool _isDisposed;
    private readonly IObservableCollection<StepInformation<IStep<TState, IProgression>>> _stepCollection = new ObservableCollection<StepInformation<IStep<TState, IProgression>>>();
    /// <summary>
    /// The setter raises PropertyChanged after leaving its own lock, but RunStepAsync calls it
    /// while already holding SyncRoot, so subscribers then run under that lock.
    /// </summary>
    public bool Running
    {
        get
        {
            lock (_stepCollection.SyncRoot)
            {
                return _running;
            }
        }
        private set
        {
            lock (_stepCollection.SyncRoot)
            {
                _running = value;
            }

            _onPropertyChanged(nameof(Running));
        }
    }

    #region Properties

    /// <summary>
    /// Reads the token, so it reflects a caller-supplied token that was disposed elsewhere.
    /// </summary>
    public bool IsDisposed => _disposeToken.IsDisposed;

    #endregion

    /// <summary>
    /// Each stored step gets a fresh progress object from the step at insertion time, and that same
    /// object is reused for every run.
    /// </summary>
    private StepInformation<IStep<TState, IProgression>> _generateItemFromStep(IStep<TState, IProgression> step, double coef = 1) =>
        new(step, step.GenerateStepProgress(), coef);

    /// <summary>
    /// Callers hold SyncRoot around this check, so the check and the change that follows cannot
    /// interleave with a change to Running.
    /// </summary>
    private void _throwIfRunning()
    {
        if (_running)
            throw new InvalidOperationException($"{nameof(RunableStepCollection<TState>)} {nameof(Running)}");
    }

    private bool _running;
    private readonly object _lock = new();

    /// <summary>
    /// The returned task is already started. Steps run in insertion order with the same stateObject
    /// and token; the loop itself does not check the token, so cancellation depends on each step. A
    /// step that throws ends the run and faults the task, and later steps are not executed.
    /// </summary>
    public Task RunStepAsync(TState stateObject, CancellationToken token = default)
    {
        var task = new Task(() =>
        {
            var started = false;
            try
            {
                lock (_stepCollection.SyncRoot)
                {
                    // When another run is active this throws inside the task, which then faults.
                    _throwIfRunning();
                    Running = true;
                    // started records that this run owns the flag, so a run rejected by
                    // _throwIfRunning does not reset Running for the run still in progress.
                    started = true;
                }
                // The list is enumerated outside the lock; it stays unchanged because every
                // mutator refuses while Running is true.
                foreach (var item in _stepCollection)
                {
                    var isAborted = false;
                    var progress = item.StepProgress;
                    // An abort signal reports full progress and marks the step, so the normal
                    // completion events below are skipped for it.
                    void Progress_Abort(object? s, EventArgs e)
                    {
                        ((IProgression)s!).RaiseProgressChanged(1);
                        isAborted = true;
                    }

                    progress.Abort += Progress_Abort;

                    try
                    {
                        progress.RaiseBegin();
                        // Every step reports 0 before it starts and 1 when it finishes or aborts,
                        // so observers see each step's progress cover the full range.
                        progress.RaiseProgressChanged(0);
                        item.Step.Execute(stateObject, progress, token);
                        if (isAborted == false)
                        {
                            progress.RaiseProgressChanged(1);
                            progress.RaiseCompleted();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Reports the failure on this step's progress before rethrowing, which
                        // ends the loop.
                        progress.RaiseAborted(ex);
                        throw;
                    }
                    finally
                    {
                        // Detached in every case so the local handler does not fire during a later
                        // run that reuses the same progress object.
                        progress.Abort -= Progress_Abort;
                    }
                }
            }
            catch (AggregateException aggregateException)
            {
                // An AggregateException is replaced by its inner exception, so the task faults
                // with that exception instead.
                throw aggregateException.InnerException!;
            }
            finally
            {
                lock (_stepCollection.SyncRoot)
                {
                    if (started)
                        Running = false;
                }
            }
        }, TaskCreationOptions.LongRunning);
        task.Start();
        return task;
    }

    #region IEnumerable<T>

    public IEnumerator<IStep<TState, IProgression>> GetEnumerator() => _stepCollection.Select(i => i.Step).GetEnumerator();

    #endregion

    #region IEnumerable

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

    #endregion

    #region IList<T>

    public IStep<TState, IProgression> this[int index]
    {
        get
        {
            lock (_stepCollection.SyncRoot)
            {
                return _stepCollection[index].Step;
            }
        }
        set
        {
            lock (_stepCollection.SyncRoot)
            {
                _throwIfRunning();
                // Replacing a step creates a new progress object and resets its weight to the
                // default of 1.
                _stepCollection[index] = _generateItemFromStep(value);
            }
        }
    }

    public int Count => _stepCollection.Count;

    public void Add(IStep<TState, IProgression> item) => Add(item, 1);

    public void Add(IStep<TState, IProgression> item, double coef)
    {
        // Negative weights are refused; zero is allowed.
        if (coef < 0)
            throw new InvalidOperationException();
        lock (_stepCollection.SyncRoot)
        {
            _throwIfRunning();
            _stepCollection.Add(_generateItemFromStep(item, coef));
        }
    }

    public void Clear()
    {
        lock (_stepCollection.SyncRoot)
        {
            _throwIfRunning();
            _stepCollection.Clear();
        }
    }

    /// <summary>
    /// Steps are compared by reference.
    /// </summary>
    public bool Contains(IStep<TState, IProgression> item) => _stepCollection.Any(i => i.Step == item);

    /// <summary>
    /// Copies the steps only, dropping progress and weight; arrayIndex plus Count must fit within
    /// array.
    /// </summary>
    public void CopyTo(IStep<TState, IProgression>[] array, int arrayIndex)
    {
        for (var i = 0; i < _stepCollection.Count; i++)
            array[arrayIndex + i] = _stepCollection[i].Step;
    }

    public int IndexOf(IStep<TState, IProgression> item)
    {
        for (var i = 0; i < _stepCollection.Count; i++)
        {
            if (_stepCollection[i].Step == item)
                return i;
        }

        return -1;
    }

    public void Insert(int index, IStep<TState, IProgression> item) => Insert(index, item, 1);

    public void Insert(int index, IStep<TState, IProgression> item, double coef)
    {
        if (coef < 0)
            throw new InvalidOperationException();
        lock (_stepCollection.SyncRoot)
        {
            _throwIfRunning();
            _stepCollection.Insert(index, _generateItemFromStep(item, coef));
        }
    }

    public bool Remove(IStep<TState, IProgression> item)
    {
        lock (_stepCollection.SyncRoot)
        {
            _throwIfRunning();
            // Only the first occurrence found by IndexOf is removed.
            var index = IndexOf(item);
            if (index >= 0)
            {
                _stepCollection.RemoveAt(IndexOf(item));
                return true;
            }
            return false;
        }
    }

    public void RemoveAt(int index)
    {
        lock (_stepCollection.SyncRoot)
        {
            _throwIfRunning();
            _stepCollection.RemoveAt(index);
        }
    }

    #endregion

    #region ICollection 

    bool ICollection<IStep<TState, IProgression>>.IsReadOnly => _stepCollection.IsReadOnly;

    object ICollection.SyncRoot => _stepCollection.SyncRoot;
    bool ICollection.IsSynchronized => _stepCollection.IsSynchronized;

    void ICollection.CopyTo(Array array, int index)
    {
        _disposeToken.ThrowIfDisposed();
        ((ICollection)_stepCollection).CopyTo(array, index);
    }

    #endregion

    #region IReadOnlyObservableCollection

    public IDisposeToken DisposeToken => _disposeToken;

    int IReadOnlyCollection<StepInformation<IStep>>.Count
    {
        get
        {
            _disposeToken.ThrowIfDisposed();
            return Count;
        }
    }

    /// <summary>
    /// Each access builds a new StepInformation&lt;IStep&gt; that shares the stored step and
    /// progress object, so progress changes are visible through both views.
    /// </summary>
    StepInformation<IStep> IReadOnlyList<StepInformation<IStep>>.this[int index]
    {
        get
        {
            _disposeToken.ThrowIfDisposed();
            var item = _stepCollection[index];
            return new StepInformation<IStep>(item.Step, item.StepProgress, item.Coef);
        }
    }

    /// <summary>
    /// The projection is lazy and runs over the live list without taking the lock.
    /// </summary>
    IEnumerator<StepInformation<IStep>> IEnumerable<StepInformation<IStep>>.GetEnumerator()
    {
        _disposeToken.ThrowIfDisposed();
        return _stepCollection.Select(i => new StepInformation<IStep>(i.Step, i.StepProgress, i.Coef))
            .GetEnumerator();
    }

    private event PropertyChangedEventHandler? _propertyChanged;

    #region INotifyPropertyChanged

    /// <summary>
    /// Several property names can be raised in one call, in the order given.
    /// </summary>
    private void _onPropertyChanged(params string[] propertiesNames)
    {
        if (_propertyChanged is null)
            return;
        foreach (var propertyName in propertiesNames)
        {
            _propertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }

    public event PropertyChangedEventHandler? PropertyChanged
    {
        add
        {
            _disposeToken.ThrowIfDisposed();
            _propertyChanged += value;
        }
        remove => _propertyChanged -= value;
    }

    private event NotifyCollectionChangedEventHandler? _collectionChanged;

    private void _onCollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        if (_collectionChanged is null)
            return;
        _collectionChanged.Invoke(this, e);
    }

    private void _onCollectionChanged(NotifyCollectionChangedEventArgs e)
    {
        if (_collectionChanged is null)
            return;
        _collectionChanged.Invoke(this, e);
    }

    #endregion

    #region INotifyCollectionChanged

    public event NotifyCollectionChangedEventHandler? CollectionChanged
    {
        add
        {
            _disposeToken.ThrowIfDisposed();
            _collectionChanged += value;
        }
        remove => _collectionChanged -= value;
    }

    /// <summary>
    /// Forwards the inner list's changes with this collection as the sender.
    /// </summary>
    private void _stepCollection_CollectionChanged(object? sender, NotifyCollectionChangedEventArgs e)
    {
        _onCollectionChanged(e);
    }

    #endregion

    #endregion

    #region Constructors

    /// <summary>
    /// A supplied token must not already be disposed; when none is supplied, the collection creates
    /// and owns one. Either way, the token's Disposing event triggers _dispose.
    /// </summary>
    public RunableStepCollection(IDisposeToken? disposeToken = null)
    {
        if (disposeToken is not null)
        {
            _disposeToken = disposeToken;
            _disposeToken.ThrowIfDisposed();
        }
        else
        {
            _disposeTokenSource = new DisposeTokenSource();
            _disposeToken = _disposeTokenSource.DisposeToken;
        }

        _disposeToken.Disposing += _ownTokenDisposing;
        _stepCollection.CollectionChanged += _stepCollection_CollectionChanged;
    }

    #endregion

    #region Dispose

    private void _ownTokenDisposing(object? sender, EventArgs e)
    {
        _dispose();
    }

    /// <summary>
    /// Only a collection that owns its token can dispose it. The disposed check is repeated inside
    /// _lock, so it runs after any concurrent Dispose has finished.
    /// </summary>
    public virtual void Dispose()
    {
        if (_disposeTokenSource is null)
            throw new InvalidOperationException(
                $"Unable to dispose: the {nameof(DisposeToken)} is not managed by this collection.");
        _disposeToken.ThrowIfDisposed();
        lock (_lock)
        {
            _disposeToken.ThrowIfDisposed();
            _disposeTokenSource.Dispose();
        }
    }

    /// <summary>
    /// Runs from the token's Disposing event, and a second call throws. Afterwards subscribers are
    /// dropped, and the event add accessors check the token before accepting new ones.
    /// </summary>
    private void _dispose()
    {
        if (_isDisposed)
            throw new InvalidOperationException($"This collection is already disposed");
        _stepCollection.CollectionChanged -= _onCollectionChanged;
        _propertyChanged = null;
        _collectionChanged = null;
        _isDisposed = true;
    }

    #endregion
}
