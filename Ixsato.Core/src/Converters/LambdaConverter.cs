using System.Diagnostics;

namespace Ixsato.Core.Converters
{
    public class LambdaConverter<TBase, TConverted> : IConverter<TBase, TConverted>
    {
        public Func<TBase, TConverted> _converterFunc;

        public LambdaConverter(Func<TBase, TConverted> converterFunc)
        {
            this._converterFunc = converterFunc ?? throw new ArgumentNullException(nameof(converterFunc));
        }

        /// <summary>
        /// Any exception from the delegate is traced and swallowed, and default(TConverted) is
        /// returned. Callers therefore cannot tell a failure from a genuine default result.
        /// </summary>
        public TConverted Convert(TBase objectBase)
        {
            try
            {
                return this._converterFunc.Invoke(objectBase);
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
                return default(TConverted);
            }
        }
    }
}
