using Ixsato.Core.Helpers;
using Ixsato.Core.Listening;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Ixsato.Core.ObjectModels
{
	/// <summary>
	/// Represents a manager that will update ICommands based on property changes. Can only be used with INotifyPropertyChanged pattern.
	/// </summary>
	public sealed class CommandUpdateManager : IDisposable
	{
		#region Fields
		private bool _disposed;
		private IListenable<object> _source;
		/// <summary>
		/// Keys are the property name plus "Changed", to match the notification event names. Each
		/// list holds a given command at most once.
		/// </summary>
		private Dictionary<string, List<CommandHandler>> _commandUpdates;
		#endregion

		#region Properties
		private Dictionary<string, List<CommandHandler>> CommandUpdates => _commandUpdates ?? (_commandUpdates = new Dictionary<string, List<CommandHandler>>());
		public bool IsDisposed => _disposed;
		#endregion

		#region Misc methods
		public void Dispose()
		{
			if (ObjectHelper.DefineIfNotDefined(ref _disposed))
			{
				_source.RemoveListener(this);
				_source = null;
			}
		}
		#endregion

		#region Handlers
		/// <summary>
		/// Any exception from a command's listeners is swallowed and never reaches the source. It
		/// still stops the remaining commands in that list from being notified.
		/// </summary>
		[NotificationHandler]
		private void _propertyChangedHandler(NotificationEventArgs e)
		{
			try
			{
				//Because this notification handler is weak, we must check before being called if the current manager is not disposed
				//otherwise we don't need to update commands
				if (IsDisposed is false)
				{
					if (CommandUpdates.TryGetValue(e.EventName, out var list))
					{
						//Update all commands where the name has changed
						list.ForEach(x => x.NotifyCanExecuteChanged());
					}
				}
				else
				{
					// A notification can still arrive after Dispose, so the handler detaches
					// itself at that point.
					e.Detach();
				}
			}
			catch { }
		}
		#endregion

		#region Commands
		/// <summary>
		/// Create a new <see cref="CommandUpdateManager"/> that will listen the <see cref="INotifyPropertyChangedEvent"/> implementation
		/// from the <paramref name="source"/> parameter to update command execution state
		/// If the Source parameter does not implement INotifyPropertyChanged pattern, the constructor will crash.
		/// </summary>
		/// <param name="source">Any object as long as it implement the INotifyPropertyChanged pattern</param>
		public CommandUpdateManager(IListenable<object> source)
        {
            // The listener is attached before any command is added. Events whose names have no
            // entry are ignored.
            _source = source;
            _source.AddListener(this);
        }

        /// <summary>
        /// Adds a new command for the specified list of property
        /// </summary>
        /// <param name="command">The command that will be updated automatically</param>
        public void Add(CommandHandler command, params string[] properties)
        {
			foreach (var item in properties)
			{
				// For example, "Name" is stored under "NameChanged". An empty property list
				// registers nothing.
				var expectedName = item + "Changed";
                
				if (this.CommandUpdates.TryGetValue(expectedName, out var list))
				{
                    // Duplicates are skipped so that one property change notifies a command only
                    // once.
                    if(!list.Contains(command))
                    {
					    list.Add(command);
                    }
                }
				else
				{
					this.CommandUpdates.Add(expectedName, new List<CommandHandler>(new[] { command }));
				}
			}
        }

        /// <summary>
        /// Removes the command from being updated from any property
        /// </summary>
        /// <param name="command">The command to be removed</param>
        public void Remove(CommandHandler command)
        {
            // Add never stores duplicates, so removing one occurrence per list is enough.
            foreach (var item in CommandUpdates.Values)
            {
                var find = item.FirstOrDefault(x => x == command);
                if (find != null)
                {
                    item.Remove(find);
                }
            }

            // The empty keys are copied with ToList first, because removing keys while enumerating
            // the dictionary would throw.
            CommandUpdates.Where(x => !x.Value.Any()).ToList().ForEach(x => CommandUpdates.Remove(x.Key));
        }

        /// <summary>
        /// Removes the command from being updated from the properties mentionned in the <paramref name="propertyNames"/> parameter
        /// </summary>
        /// <param name="command">The command to be updated</param>
        /// <param name="propertyNames">The property names to remove from the command updating system</param>
        public void Remove(CommandHandler command, params string[] propertyNames)
        {
			foreach (var item in propertyNames)
			{
                // Uses the same suffix as Add so that the names match.
                var expectedName = item + "Changed";
                if(CommandUpdates.TryGetValue(expectedName, out var list))
                {
                    if(list.Contains(command))
                    {
                        list.Remove(command);
                        // Dropping empty lists keeps the dictionary limited to properties that
                        // still have commands.
                        if(!list.Any())
                        {
                            CommandUpdates.Remove(expectedName);
                        }
                    }
                }
			}
        }

        #endregion
    }
}
