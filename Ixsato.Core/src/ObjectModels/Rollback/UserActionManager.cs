namespace Ixsato.Core.ObjectModels.Rollback;

using System;
using System.Collections.Generic;
using System.Linq;

using Ixsato.Core.Listening;

/// <summary>
/// Every mutating call acts on _node. That is the manager of the open transaction, or this manager
/// when no transaction is open.
/// </summary>
public class UserActionManager : ListenableBase<IRollbackManager>, IUserActionManager
{
	public const string EVENT_STACK_CHANGED = "__StackChanged";

	private readonly object _syncLock = new();
	private readonly Stack<IReversible> _undoStack = new();
	private readonly Stack<IReversible> _redoStack = new();
	private readonly Stack<UserActionManager> _nodeStack = new();

	private ITransaction _currentTransaction;

	public UserActionManager()
	{ }

	private UserActionManager(Stack<IReversible> undoStack, Stack<IReversible> redoStack)
	{
		_redoStack = redoStack;
		_undoStack = undoStack;
	}

	private UserActionManager _node => _nodeStack.Any() == false ? this : _nodeStack.Peek();

	public string? UndoActionName => _undoStack.FirstOrDefault()?.Name;

	public string? RedoActionName => _redoStack.FirstOrDefault()?.Name;

	public bool CanUndo => _undoStack.Any();

	public bool CanRedo => _redoStack.Any();

	public ITransaction BeginTransaction(string name)
	{
		if (_currentTransaction is not null)
		{
			throw new InvalidOperationException("A transaction is already started");
		}

		var transaction = new Transaction();
		// While the transaction is open, actions go into uac's stacks and not into this manager's
		// history.
		var uac = new UserActionManager();

		_currentTransaction = transaction;
		_nodeStack.Push(uac);

		transaction.AddHandler(Transaction.COMMITTED, (s, e) =>
		{
			// detach handler
			e.Detach();

			// first pop and then push
			_nodeStack.Pop();
			// The pop has to come first because Push writes to _node, which would still be uac.
			// The whole transaction becomes one entry: undo runs uac.UndoAll and redo runs
			// uac.RedoAll.
			Push(new ReversibleAction(name, uac.UndoAll, uac.RedoAll));

			// transaction has been used
			// allow to begin a new transaction 
			_currentTransaction = null!;
		});

		transaction.AddHandler(Transaction.ROLLBACKED, (s, e) =>
		{
			// detach handler
			e.Detach();

			// The transaction's actions are undone before uac is discarded, so none of them stays
			// applied.
			uac.UndoAll();

			// remove last stack
			_nodeStack.Pop();

			// transaction has been used
			// allow to begin a new transaction 
			_currentTransaction = null!;
		});

		return transaction;
	}

	public void Undo()
	{
		// This check runs without the lock and is repeated inside it.
		if (_node._undoStack.Any() == false)
		{
			return;
		}

		lock (_syncLock)
		{
			if (_node._undoStack.Any() == false)
			{
				return;
			}

			_undo();
			_notifyUndoRedoChanged();
		}
	}

	public void Redo()
	{
		if (_node._redoStack.Any() == false)
		{
			return;
		}

		lock (_syncLock)
		{
			if (_node._redoStack.Any() == false)
			{
				return;
			}

			_redo();
			_notifyUndoRedoChanged();
		}
	}

	public void ClearStack()
	{
		lock (_syncLock)
		{
			_node._redoStack.Clear();
			_node._undoStack.Clear();
			_notifyUndoRedoChanged();
		}
	}

	public void Do(IReversible reversibleAction)
	{
		lock (_syncLock)
		{
			// 기존 Redo 스택을 지우고 실행 후 스택에 push
			_node._redoStack.Clear();

			// reverse 가능 여부 체크 X
			// Execute() 실행 후에 상태 체크를 하는 경우도 존재하므로

			reversibleAction.Execute();
			// The action's Reverse() is stored only after Execute has run. Undo later executes
			// that stored reverse.
			_node._undoStack.Push(reversibleAction.Reverse());
			_notifyUndoRedoChanged();
		}
	}

	public void Push(IReversible reversibleAction)
	{
		lock (_syncLock)
		{
			// 기존 Redo 스택을 지우고 스택에 바로 push
			_node._redoStack.Clear();
			_node._undoStack.Push(reversibleAction);
			_notifyUndoRedoChanged();
		}
	}

	public void Do(string name, Action @do, Action undo)
	{
		Do(new ReversibleAction(name, @do, undo));
	}

	public void UndoAll()
	{
		lock (_syncLock)
		{
			while (_node._undoStack.Any())
			{
				_node._undo();
			}

			_notifyUndoRedoChanged();
		}
	}

	public void RedoAll()
	{
		lock (_syncLock)
		{
			while (_node._redoStack.Any())
			{
				_redo();
			}

			_notifyUndoRedoChanged();
		}
	}

	/// <summary>
	/// 호출하는 시점에 스택에 꺼낼 명령이 있다고 간주
	/// </summary>
	private void _undo()
	{
		// This assumes a non-empty stack, because Pop on an empty stack throws. Each step executes
		// the popped action and pushes its reverse onto the other stack.
		_node._redoStack.Push(_node._undoStack.Pop().Execute().Reverse());
	}

	/// <summary>
	/// 호출하는 시점에 스택에 꺼낼 명령이 있다고 간주
	/// </summary>
	private void _redo()
	{
		_node._undoStack.Push(_node._redoStack.Pop().Execute().Reverse());
	}

	private void _notifyUndoRedoChanged()
	{
		NotifyPropertiesChanged(
			nameof(CanUndo),
			nameof(CanRedo),
			nameof(RedoActionName),
			nameof(UndoActionName)
		);

		EventNotifier.RaiseEvent(EVENT_STACK_CHANGED);
	}
}
