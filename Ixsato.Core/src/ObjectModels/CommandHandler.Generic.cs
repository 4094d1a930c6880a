/*
 * Adapts typed delegates to the object-based command. A parameter reaches the delegates only when
 * it is a T; otherwise execution does nothing, and the availability check falls back to the
 * default of T unless a parameter is required.
 */
using System;

namespace Ixsato.Core.ObjectModels
{
    /// <summary>
    /// Represents an ICommand implementation for use with the MVVM
    /// </summary>
    public class CommandHandler<T> : CommandHandler
    {
        public bool ParameterRequired { get; set; }

        public CommandHandler(Action<T> execute, Func<T, bool>? canExecute = null)
            : base(
                new Action<object?>(o => { 
                    if(o is T) { T convertedParameter = (T)o; execute?.Invoke(convertedParameter); } 
                }),
                null) 
        {
            CanExecuteFunction = new Func<object, bool>( o => 
            {
                if (o is T)
                {
                    T convertedParameter = (T)o;
                    return canExecute?.Invoke(convertedParameter) ?? true;
                }
                else
                {
                    // ParameterRequired is read on every check, so later changes take effect; for
                    // example, a null parameter with ParameterRequired true yields false.
                    return !ParameterRequired && (canExecute?.Invoke(default(T)) ?? true);
                }
            });
        }
    }
}
