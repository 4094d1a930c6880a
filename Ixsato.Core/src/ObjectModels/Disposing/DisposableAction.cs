namespace Ixsato.Core.ObjectModels.Disposing;

using System;

using Helpers;
using JetBrains.Annotations;

/// <summary>
/// Disposed action
/// </summary>
public class DisposableAction : IDisposable
{
	#region Publics

	/// <summary>
	/// Disposable with default actions
	/// </summary>
	public static DisposableAction Empty { get; } = new(() => { }, false);

	#endregion

	#region Member Variables

	private readonly Action _begin = null;
	private readonly Action _dispose = null;
	private readonly bool _disposeOnFinalize;

	private bool _isDisposed = false;

	#endregion //Member Variables

	#region Ctors / Dtor

	/// <summary>
	/// construct a disposable action with a dispose action only
	/// </summary>
	/// <param name="dispose"></param>
	/// <param name="disposeOnFinalize"></param>
	public DisposableAction([CanBeNull] Action dispose, bool disposeOnFinalize = false)
		: this(null, dispose, disposeOnFinalize)
	{
	}

	/// <summary>
	/// construct a disposable action
	/// </summary>
	/// <param name="action"></param>
	/// <param name="dispose"></param>
	/// <param name="disposeOnFinalize"></param>
	public DisposableAction
		([CanBeNull] Action action, [CanBeNull] Action dispose, bool disposeOnFinalize = false)
	{
		_begin = action;
		_dispose = dispose;
		_disposeOnFinalize = disposeOnFinalize;
	}

	/// <summary>
	/// The dispose action runs here only if disposeOnFinalize was set, and then on the finalizer
	/// thread.
	/// </summary>
	~DisposableAction()
	{
		if (_disposeOnFinalize)
		{
			Dispose(false);
		}
	}

	#endregion //Ctors / Dtor

	#region Properties

	/// <summary>
	/// If is strict, when the object is disposed, if we call Dispose(), the method is throwing an exception
	/// </summary>
	public bool IsStrict { get; set; }

	/// <summary>
	/// Check if disposable is already disposed
	/// </summary>
	public bool IsDisposed => _isDisposed;

	#endregion //Properties

	#region Public Methods

	/// <summary>
	/// Perform the start action and return a diposable
	/// </summary>
	public IDisposable Begin()
	{
		// Each call runs the start action again and returns this same instance.
		_begin?.Invoke();
		return this;
	}

	#endregion //Public Methods

	#region IDisposable

	public void Dispose()
	{
		Dispose(true);
		// After an explicit Dispose the finalizer is suppressed, so it cannot run the action a
		// second time.
		GC.SuppressFinalize(this);
	}

	/// <summary>
	/// The dispose action is passed to DefineIfNotDefined together with _isDisposed. When that call
	/// returns false, a repeated Dispose throws only if IsStrict is set.
	/// </summary>
	protected virtual void Dispose(bool disposing)
	{
		//disposer actions
		if (!ObjectHelper.DefineIfNotDefined(ref _isDisposed, () => _dispose?.Invoke())
		    && IsStrict)
		{
			throw new ObjectDisposedException("This disposer is already disposed");
		}
	}

	#endregion //IDisposable
}
