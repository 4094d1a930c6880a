/*
 * Creates one shared T per closed generic type on first access and runs its OnInitialized once. It
 * uses a flag checked both before and inside a lock, so concurrent first readers don't build two
 * instances.
 */
using System;
using Autodesk.Revit.Attributes;
using System.Diagnostics;

namespace Ixsato.Revit.UI.Ribbon
{
    [Transaction(TransactionMode.Manual)]
    public class RevitRibbonItemContainer<T> : IRevitRibbonItemContainer<T>
        where T : RevitRibbonItem, new()
    {
        static readonly object _staticLock = new object();
        static T _instance;
        /// <summary>
        /// Static fields belong to each closed generic type, so every item type has its own
        /// instance, lock and flag.
        /// </summary>
        static bool _instanceIsInitialize = false;

        public T Item
        {
            get
            {
                if (!_instanceIsInitialize)
                {
                    lock (_staticLock)
                    {
                        if (!_instanceIsInitialize)
                        {
                            try
                            {
                                // Failures are traced and the flag is still set afterwards. A
                                // failed construction leaves Item null with no retry, while a
                                // failed OnInitialized keeps the instance that was already built.
                                _instance = new T();
                                try
                                {
                                    _instance.OnInitialized();
                                }
                                catch (Exception e)
                                {
                                    Trace.WriteLine(e.Message);
                                }
                            }
                            catch (Exception e)
                            {
                                Trace.WriteLine(e.Message);
                            }
                            _instanceIsInitialize = true;
                        }
                    }
                }

                return _instance;
            }
        }
    }
}
