/*
 * Tests the service manager through small contracts and implementations declared at the top of
 * this file. One test shows that the resolver returned by the static ServiceManager.GetService
 * finds an assembly only after its folder has been added. The other tests that register services
 * each build their own ServiceManager, so registrations never carry over from one test to the
 * next. They cover singletons built with their dependencies, rebuilding after a stop, lookups,
 * several implementations of one contract, callbacks that wait for a service, and the choice of
 * constructor by CreateDependencyInstance.
 */
using System.Reflection;
using System.Reflection.Emit;
using Ixsato.Core;
using Ixsato.Core.Attributes;
using Ixsato.Core.ServiceManagers;
using Ixsato.Core.ServiceManagers.Events;
using Ixsato.Core.ServiceManagers.Exceptions;
using Xunit;

namespace Ixsato.Core.Tests;

public interface IClock { }
public class Clock : IClock { }
public interface IShop { IClock Clock { get; } }
/// <summary>
/// The manager fills the [Dependency] parameter when it builds Shop, and the singleton test checks
/// that the clock it received is the one the manager hands out.
/// </summary>
public class Shop([Dependency] IClock clock) : IShop { public IClock Clock { get; } = clock; }
/// <summary>
/// OtherShop has no dependency and a null Clock, which makes it a second implementation of IShop
/// that needs nothing else registered.
/// </summary>
public class OtherShop : IShop { public IClock Clock => null; }

/// <summary>
/// Raising Stopped is how the tests tell the manager that this instance has stopped.
/// </summary>
public class TransientClock : IClock, ITransientService
{
    /// <summary>
    /// Built is static and counts constructions across every test that builds a TransientClock, so
    /// tests compare it with a value read just before the step, never with a fixed count.
    /// </summary>
    public static int Built;
    public TransientClock() => Built++;
    public event EventHandler<ServiceStoppedEventArgs>? Stopped;
    /// <summary>
    /// The args passed in decide how the manager reacts: AutoLoadNewService triggers a rebuild at
    /// once, while Empty leaves in place an instance registered later.
    /// </summary>
    public void Stop(ServiceStoppedEventArgs e) => Stopped?.Invoke(this, e);
}

public class Pair
{
    /// <summary>
    /// CreateDependencyInstance&lt;Pair&gt;(2, 2) picks this overload over the string one because
    /// both arguments are ints.
    /// </summary>
    public Pair(int a, int b) => (A, B) = (a, b);
    public Pair(string text) => (A, B) = (text.Length, 0);
    public int A { get; }
    public int B { get; }
}

/// <summary>
/// CreateDependencyInstance&lt;Typed&gt;() is given no arguments, yet the test expects Contract to
/// be typeof(Typed), so the manager supplies the type being built for a Type parameter.
/// </summary>
public class Typed(Type contract) { public Type Contract { get; } = contract; }

public class ServiceManagerTests
{
    [Fact]
    public void AssemblyResolverLoadsAnAssemblyFromAnAddedFolderOnly()
    {
        // A GUID in both the folder name and the assembly name keeps repeated runs from finding an
        // earlier probe.
        var folder = Path.Combine(Path.GetTempPath(), "ixsato-probe-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        var name = "Probe" + Guid.NewGuid().ToString("N");
        // The probe assembly is written by another domain, so this one has not loaded it.
        var domain = AppDomain.CreateDomain("probe", null, AppDomain.CurrentDomain.SetupInformation);
        domain.SetData("folder", folder);
        domain.SetData("name", name);
        // DoCallBack runs SaveProbeAssembly inside the other domain, which reads the folder and
        // name passed through SetData. Unloading that domain afterwards keeps the assembly out of
        // the current one.
        domain.DoCallBack(SaveProbeAssembly);
        AppDomain.Unload(domain);

        var resolver = Assert.IsType<AssemblyResolver>(ServiceManager.GetService<IAssemblyResolver>());
        // Before the folder is added, loading by name fails, which shows that the later successful
        // load comes from the added folder.
        Assert.Throws<FileNotFoundException>(() => Assembly.Load(name));
        Assert.True(resolver.AddDirectoryPath(folder));
        // Adding the same folder a second time returns false, so duplicates are not stored.
        Assert.False(resolver.AddDirectoryPath(folder));
        try
        {
            Assert.NotNull(Assembly.Load(name).GetType("Probe.Type"));
        }
        finally
        {
            // Removing the folder in finally keeps it out of the shared static resolver even if
            // the assertion above fails.
            resolver.RemoveDirectoryPath(folder);
        }
    }

    private static void SaveProbeAssembly()
    {
        var folder = (string)AppDomain.CurrentDomain.GetData("folder");
        var name = (string)AppDomain.CurrentDomain.GetData("name");
        // Save access with the folder as the target directory makes builder.Save write name.dll
        // into that folder.
        var builder = AppDomain.CurrentDomain.DefineDynamicAssembly(new AssemblyName(name), AssemblyBuilderAccess.Save, folder);
        // The module's file name must match the file name passed to Save; the single public type
        // Probe.Type is what the test looks up after loading.
        builder.DefineDynamicModule(name, name + ".dll").DefineType("Probe.Type", TypeAttributes.Public).CreateType();
        builder.Save(name + ".dll");
    }

    [Fact]
    public void SingletonIsBuiltOnceWithItsDependencies()
    {
        var manager = new ServiceManager();
        manager.AddService<IClock, Clock>(ServiceFactoryMode.Constructor);
        manager.AddService<IShop, Shop>(ServiceFactoryMode.Singleton);

        var shop = manager.GetServiceInstance<IShop>();
        Assert.Same(shop, manager.GetServiceInstance<IShop>());
        // The shop's injected clock is the same object the manager returns for IClock.
        Assert.Same(manager.GetServiceInstance<IClock>(), shop!.Clock);
        // A second registration for a contract that is already registered is refused, even with a
        // different implementation type.
        Assert.Throws<ServiceAlreadyExistException>(() => manager.AddService<IShop, OtherShop>(ServiceFactoryMode.Singleton));
    }

    [Fact]
    public void AStoppedAutoLoadSingletonIsRebuiltAtOnce()
    {
        var manager = new ServiceManager();
        manager.AddService<IClock, TransientClock>(ServiceFactoryMode.Singleton);
        var first = (TransientClock)manager.GetServiceInstance<IClock>()!;
        // This snapshot makes the count immune to constructions done by other tests.
        var built = TransientClock.Built;

        first.Stop(ServiceStoppedEventArgs.AutoLoadNewService);

        // The rebuild happens during Stop itself: one more construction has already happened
        // before any new lookup.
        Assert.Equal(built + 1, TransientClock.Built);
        Assert.NotSame(first, manager.GetServiceInstance<IClock>());
        // The next lookup returns the instance already rebuilt, without constructing again.
        Assert.Equal(built + 1, TransientClock.Built);
    }

    [Fact]
    public void TryGetServiceInstanceAsksItsOwnManager()
    {
        var manager = new ServiceManager();
        // On an empty manager, the lookup reports false rather than throwing.
        Assert.False(manager.TryGetServiceInstance<IClock>(out _));
        manager.RegisterInstance(typeof(IClock), new Clock());
        Assert.True(manager.TryGetServiceInstance<IClock>(out var clock));
        Assert.IsType<Clock>(clock);
    }

    [Fact]
    public void EveryImplementationOfAContractIsReturned()
    {
        var manager = new ServiceManager();
        // An unregistered contract yields an empty sequence, not an exception.
        Assert.Empty(manager.GetServiceImplementations<IShop>(typeof(IShop)));
        // IClock is registered first because Shop needs it when its implementation is built.
        manager.AddService<IClock, Clock>(ServiceFactoryMode.Singleton);
        manager.AddService<IShop, Shop>(ServiceFactoryMode.Implementation);
        manager.AddService<IShop, OtherShop>(ServiceFactoryMode.Implementation);

        var shops = manager.GetServiceImplementations<IShop>(typeof(IShop)).ToList();
        Assert.Equal(2, shops.Count);
        Assert.Contains(shops, s => s is Shop { Clock: Clock });
        Assert.Contains(shops, s => s is OtherShop);
        // Implementation mode accepts several types for one contract but refuses the same type
        // twice.
        Assert.Throws<ServiceAlreadyExistException>(() => manager.AddService<IShop, Shop>(ServiceFactoryMode.Implementation));
    }

    [Fact]
    public void CallbacksWaitingForAServiceSurviveACollectionAndFireOnFirstResolve()
    {
        var manager = new ServiceManager();
        var permanent = new List<IClock>();
        var once = new List<IClock>();
        manager.WhenInitialized<IClock>(permanent.Add);
        manager.WhenInitialized<IClock>(once.Add, recallOnOverride: false);
        // Forcing a collection after registering the callbacks and before the service exists
        // checks that both are still called later.
        GC.Collect();
        GC.WaitForPendingFinalizers();

        manager.AddService<IClock, Clock>(ServiceFactoryMode.Singleton);
        var clock = manager.GetServiceInstance<IClock>();

        Assert.NotNull(clock);
        Assert.Equal([clock], permanent);
        // recallOnOverride: false does not stop the first resolve; each list holds that one
        // instance exactly once.
        Assert.Equal([clock], once);
    }

    [Fact]
    public void ConstructorsAreChosenByTheArgumentsGiven()
    {
        var pair = ServiceManager.CreateDependencyInstance<Pair>(2, 2);
        Assert.Equal((2, 2), (pair!.A, pair.B));
        Assert.Equal(typeof(Typed), ServiceManager.CreateDependencyInstance<Typed>()!.Contract);
    }

    [Fact]
    public void RegistrationsReachWaitingCallbacksAndOverridesSurviveTheOldInstance()
    {
        var manager = new ServiceManager();
        var seen = new List<IShop>();
        manager.WhenInitialized<IShop>(seen.Add);
        // An Instance registration reaches the already waiting callback straight away, with no
        // GetServiceInstance call.
        manager.AddService<IShop, OtherShop>(ServiceFactoryMode.Instance);
        Assert.IsType<OtherShop>(Assert.Single(seen));

        manager.AddService(ServiceFactoryMode.Singleton, typeof(IClock), typeof(TransientClock),
            overrideMode: ServiceOverrideMode.Allow);
        var first = (TransientClock)manager.GetServiceInstance<IClock>()!;
        var replacement = new TransientClock();
        manager.RegisterInstance(typeof(IClock), replacement);
        // Stopping the old instance with Empty args after the replacement is registered must leave
        // the replacement as the answer.
        first.Stop(ServiceStoppedEventArgs.Empty);
        Assert.Same(replacement, manager.GetServiceInstance<IClock>());
    }
}
