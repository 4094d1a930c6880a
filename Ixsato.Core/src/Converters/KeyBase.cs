namespace Ixsato.Core.Converters
{
    /// <summary>
    /// Holds the wrapped value, which is fixed at construction. Derived keys define equality and
    /// ordering on it.
    /// </summary>
    public abstract class KeyBase<T>
    {
        public T Key { get; }

        protected KeyBase(T key)
        {
            Key = key;
        }
    }
}
