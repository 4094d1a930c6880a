/*
 * Holds one lazily created instance of each ribbon item type. The fields are static per closed
 * generic type, so every container of the same type shares that instance. Item builds it once
 * under a lock with a double check, and CreateFromType builds a container for a type known only at
 * run time.
 */
using Autodesk.Revit.Attributes;
using System;
using System.Diagnostics;

namespace Ixsato.Revit.UI.Ribbon
{
    [Transaction(TransactionMode.Manual)]
    public class RevitRibbonItemContainer<T> : IRevitRibbonItemContainer<T> where T : RevitRibbonItem, new()
    {
        private static T _instance;
        private static readonly object _staticLock = new object();
        private static bool _instanceIsInitialize = false;
        public T Item
        {
            get
            {
                // If the constructor or OnInitialized throws, the message is traced and
                // initialization is still marked done. A failed construction therefore leaves Item
                // null for good, and a failed OnInitialized keeps the partly initialized instance.
                if (!_instanceIsInitialize)
                {
                    lock (_staticLock)
                    {
                        if (!_instanceIsInitialize)
                        {
                            try
                            {
                                _instance = new T();

                                try
                                {
                                    _instance.OnInitialized();
                                }
                                catch (Exception ex)
                                {
                                    Trace.WriteLine(ex.Message);
                                }
                            }
                            catch (Exception ex)
                            {
                                Trace.WriteLine(ex.Message);
                            }

                            _instanceIsInitialize = true;
                        }
                    }
                }

                return _instance;
            }
        }
    }

    internal static class RevitRibbonItemContainer
    {
        public static IRevitRibbonItemContainer<RevitRibbonItem> CreateFromType(Type revitRibbonItemType)
        {
            return (IRevitRibbonItemContainer<RevitRibbonItem>)Activator.CreateInstance(typeof(RevitRibbonItemContainer<>).MakeGenericType(revitRibbonItemType));
        }
    }
}
