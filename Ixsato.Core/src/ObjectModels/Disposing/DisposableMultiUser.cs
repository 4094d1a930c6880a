using System;

using Ixsato.Core.Helpers;

using JetBrains.Annotations;

namespace Ixsato.Core.ObjectModels.Disposing;

/// <summary>
/// 일회성 처리 클래스의 다중 사용자 스테이징 클래스
/// Disposed event에 callback 함수를 등록함으로,
/// 일회성 처리의 명시적 처리를 암시적으로 해주는 방식
/// new DisposableMultiUser(null, () => disposing())
/// </summary>
[PublicAPI]
public class DisposableMultiUser : IDisposable
{
	private uint _userCount;
	private uint _generation;
	private readonly object _lock = new();

	/// <summary>
	/// Initialization callback when only a user register
	/// </summary>
	[CanBeNull] private readonly Action _onStart;

	[PublicAPI]
	public uint UserCount
	{
		get { lock (_lock) { return _userCount; } }
	}

	/// <summary>
	/// Returns true if at least one user is registered
	/// </summary>
	[PublicAPI]
	public bool HasUser => UserCount != 0;

	/// <summary>
	/// if is strict, when the object is disposed, if we call Dispose(), the method is throwing an exception
	/// </summary>
	public bool IsStrict { get; set; }

	#region Events

	#region Disposed

	/// <summary>
	/// Event occured when disposed
	/// </summary>
	[PublicAPI]
	public event Action Disposed;

	#endregion //Disposed

	#endregion //Events

	#region Ctors / Dtor

	public DisposableMultiUser()
	{
	}

	public DisposableMultiUser(Action onStart)
	{
		_onStart = onStart;
	}

	public DisposableMultiUser(Action onStart, Action onDisposed) : this(onStart)
	{
		Disposed += onDisposed;
	}

	#endregion

	#region Public Methods

	/// <summary>
	/// Create a diposable object for one user
	/// </summary>
	[PublicAPI]
	public IDisposable AddUser(Action customInitAction)
	{
		lock (_lock)
		{
			// Only the 0-to-1 transition runs the start callbacks, inside the lock. A later
			// caller's customInitAction is ignored.
			if (_userCount++ == 0)
			{
				_onStart?.Invoke();
				customInitAction?.Invoke();
			}
		}

		return _createDisposer();
	}

	/// <summary>
	/// Create a diposable object for one user
	/// </summary>
	[PublicAPI]
	public IDisposable AddUser()
	{
		lock (_lock)
		{
			if (_userCount++ == 0)
			{
				_onStart?.Invoke();
			}
		}

		return _createDisposer();
	}

	private IDisposable _createDisposer()
	{
		var disposed = false;
		uint generation;
		lock (_lock)
		{
			generation = _generation;
		}
		// Each user gets its own disposer, so disposing one twice removes that user only once.
		var disposer = new DisposableAction(() =>
		{
			// avoid to remove multiple time
			if (ObjectHelper.DefineIfNotDefined(ref disposed))
			{
				Disposed -= saveDisposed;
				lock (_lock)
				{
					// A disposer from before a Reset leaves the count of a later round untouched.
					if (generation == _generation)
					{
						_removeUser();
					}
				}
			}
			else
			{
				if (IsStrict)
				{
					throw new ObjectDisposedException("This user has already been disposed.");
				}
			}
		})
		{
			// This copies the current strict flag into the DisposableAction. The lambda above
			// reads this object's IsStrict at the moment it runs.
			IsStrict = IsStrict
		};

		// When Disposed fires, every outstanding disposer is marked done. Disposing one afterwards
		// then leaves the count of a later round untouched.
		Disposed += saveDisposed;
		return disposer;

		void saveDisposed()
		{
			// if multiple usage
			disposed = true;
		}
	}

	/// <summary>
	/// 만약 구독자를 초기화 할 경우!!!
	/// </summary>
	void IDisposable.Dispose()
	{
		lock (_lock)
		{
			Reset(true);
		}
	}

	private void _removeUser()
	{
		lock (_lock)
		{
			// The count never drops below zero. Disposed fires only when the count goes from one
			// to zero.
			if (_userCount > 0 && --_userCount == 0)
			{
				Disposed?.Invoke();
			}
		}
	}

	/// <summary>
	/// reset user registration and invoke Disposed if callOnDispose
	/// </summary>
	public void Reset(bool callOnDispose = false)
	{
		// With no users Reset does nothing, so Disposed is not raised even when callOnDispose is
		// true.
		if (HasUser)
		{
			_userCount = 0;
			_generation++;

			if (callOnDispose)
			{
				Disposed?.Invoke();
			}
		}
	}

	#endregion //Public Methods
}
