/*
 * Declares a service on an assembly, possibly many times, naming the contract type, the
 * implementing type, how it is built, its override mode and whether it auto-loads.
 * ExportServiceManager reads these and passes each one to AddService. Priority defaults to
 * uint.MaxValue, so attributes that set none sort last.
 */
using System;

namespace Ixsato
{
   [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
   public sealed class ExportServiceAttribute : Attribute, IServiceAttribute
   {
      /// <inheritdoc />
      public uint Priority { get; set; } = uint.MaxValue;

      /// <inheritdoc />
      public Type ContractType { get; }

      /// <inheritdoc />
      public Type ServiceType { get; }

      /// <inheritdoc />
      public ServiceOverrideMode OverrideMode { get; set; }

      /// <inheritdoc />
      public bool AutoLoad { get; set; }

      /// <inheritdoc />
      public ServiceFactoryMode FactoryMode { get; set; }

      /// <summary>
      /// Passed unchanged to AddService together with the factory mode.
      /// </summary>
      public string FactoryMethodName { get; set; }

      public ExportServiceAttribute(Type contractType, Type serviceType)
      {
         this.ContractType = contractType;
         this.ServiceType = serviceType;
      }

      public ExportServiceAttribute(Type contractType, Type serviceType, ServiceFactoryMode factoryMode) : this(contractType, serviceType)
      {
         this.FactoryMode = factoryMode;
      }  
   }
}
