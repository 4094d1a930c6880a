/*
 * Blocks until a task finishes and returns the same task. It unwraps the AggregateException thrown
 * by Wait, so callers catch the first inner exception directly.
 */
namespace Ixsato.Core.Extensions;

using System;
using System.Threading.Tasks;

public static class TaskExtension
{
	#region Public Methods and Operators

	public static Task<T> WaitCompleted<T>(this Task<T> task)
	{
		try
		{
			task.Wait();
			return task;
		}
		catch (AggregateException ex)
		{
			throw ex.InnerException!;
		}
	}

	public static Task WaitCompleted(this Task task)
	{
		try
		{
			task.Wait();
			return task;
		}
		catch (AggregateException ex)
		{
			throw ex.InnerException!;
		}
	}

	#endregion
}
