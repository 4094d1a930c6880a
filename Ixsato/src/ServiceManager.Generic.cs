/*
 * Extends ServiceManager with attribute-driven registration: assemblies carrying TProvider are
 * scanned for classes marked with TService, and each such attribute becomes an AddService call.
 * Assemblies reach LoadFromAssembly from LoadFromAppDomain, the AppDomain AssemblyLoad event, or
 * the base class's OnCheckAssembly hook. HasAssemblyProvider and AddAssemblyProvider keep a
 * per-assembly record so that each assembly is processed at most once. Exceptions during scanning
 * are swallowed, so a failing assembly registers nothing further.
 */
namespace Ixsato
{
	using System;
	using System.Linq;
	using System.Reflection;

	/// <summary>
	/// Use ExportService instead
	/// </summary>
    [Obsolete("Use ExportService instead")]
	public class ServiceManager<TProvider, TService> : ServiceManager where TProvider : Attribute where TService : Attribute, IServiceAttribute
	{
		private bool _autoCheckNewAssemblies;

		public bool AutoCheckNewAssemblies
		{
			get => _autoCheckNewAssemblies;
			// Subscribing only when the value actually changes prevents duplicate AssemblyLoad
			// handlers.
			set
			{
				if (value != _autoCheckNewAssemblies)
				{
					_autoCheckNewAssemblies = value;

					if (value == true)
					{
						AppDomain.CurrentDomain.AssemblyLoad += CurrentDomain_AssemblyLoad;
					}
					else
					{
						AppDomain.CurrentDomain.AssemblyLoad -= CurrentDomain_AssemblyLoad;
					}
				}
			}
		}

		public void LoadFromAppDomain()
		{
			// ToArray takes a snapshot, so assemblies loaded during the loop are not enumerated
			// here.
			foreach (var a in AppDomain.CurrentDomain.GetAssemblies().ToArray())
			{
				try
				{
				    LoadFromAssembly(a);
				}
				catch
				{
					// NOP
				}
			}
		}

		public void LoadFromAssembly(Assembly assembly)
		{
			try
			{
				if (this.HasAssemblyProvider(assembly))
				{
					return;
				}

				// Recorded before the TProvider check, so assemblies without it are also skipped
				// on later calls.
				this.AddAssemblyProvider(assembly);

				if (!assembly.IsDefined(typeof(TProvider)))
				{
					return;
				}

				// Every TService attribute on a class yields its own registration, one per
				// contract type.
				foreach (var type in assembly.GetTypes().Where(t => t.IsDefined(typeof(TService))))
				{
					var attributes = type.GetCustomAttributes<TService>();

					foreach (var attribute in attributes)
					{
						this.AddService(
							attribute.FactoryMode, 
							attribute.ContractType, 
							type, 
							attribute.FactoryMethodName, 
							attribute.AutoLoad, 
							attribute.OverrideMode);
					}
				}
			}
			catch (Exception)
			{
				/* By design */
			}
		}

		private void CurrentDomain_AssemblyLoad(object sender, AssemblyLoadEventArgs args)
		{
			this.LoadFromAssembly(args.LoadedAssembly);
		}

		protected override void OnCheckAssembly(Assembly assembly)
		{
			this.LoadFromAssembly(assembly);
		}

		protected override bool IsValidAssembly(Assembly assembly)
		{
			if (false == assembly.IsDefined(typeof(TProvider)))
			{
				return false;
			}

			return true;
		}

	}

}
