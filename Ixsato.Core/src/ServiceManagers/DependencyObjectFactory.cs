/*
 * Builds instances of one service type by reflection, either through its public constructors or
 * through a named static factory method. Initializers indexes each candidate by how many plain
 * (non-dependency) parameters it takes. TryCreateInstance picks the candidate whose count equals
 * the number of positional arguments the caller passed. Parameters marked with DependencyAttribute
 * are filled from Dependency objects found among the arguments or, failing that, from the owning
 * service manager.
 */
using System.Linq;
using System.Reflection;
using Ixsato.Core.Attributes;
using Ixsato.Core.Helpers;
using Ixsato.Core.ServiceManagers.Attributes;

namespace Ixsato.Core.ServiceManagers;

class DependencyObjectFactory(IServiceManager owner, Type type, IServiceAttribute attribute)
{
    private readonly IServiceManager _serviceManager = owner;
    private readonly Type _type = type;

    /// <summary>
    /// Built once and cached, and keyed by how many parameters lack DependencyAttribute. Of two
    /// constructors with the same count, the first one is kept.
    /// </summary>
    internal IReadOnlyDictionary<int, MethodBase> Initializers => ObjectHelper.GetProperty( ref _initializers, () =>
        {
            _initializers = new Dictionary<int, MethodBase>();

            if (Attribute.FactoryMode == ServiceFactoryMode.StaticMethod)
            {
                var method = _type.GetMethod(Attribute.FactoryMethodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)!;
                
                // Only parameters without DependencyAttribute count, so the key equals the number
                // of positional values a caller must supply; dependency parameters are resolved
                // separately.
                int argCount = method.GetParameters().Count(p => !p.IsDefined(typeof(DependencyAttribute)));
                _initializers.Add(argCount, method);
            }
            else
            {
                // GetConstructors with no flags returns only public instance constructors.
                foreach (var ctor in _type.GetConstructors())
                {
                    var parameters = ctor.GetParameters();
                    int argCount = parameters.Count(p => !p.IsDefined(typeof(DependencyAttribute)));
                    if (!_initializers.ContainsKey(argCount))
                        _initializers.Add(argCount, ctor);
                }
            }

            return _initializers;
        }
    );

    /// <summary>
    /// Returns false when no initializer matches the positional argument count or when a required
    /// dependency resolves to null; exceptions from the invoked constructor or method propagate.
    /// For example, a constructor (string name, [Dependency] ILog log) is stored under key 1, so
    /// args ["a", someDependency] select it.
    /// </summary>
    internal bool TryCreateInstance(object[]? args, out object? instance)
    {
        instance = null;
        var parameters = new List<object?>();
        var argCarret = 0;

        Dependency[]? argDependencies = null;
        object[]? argObjects = null;

        object[]? getArguments( )
        {
            // Positional arguments are every element of args that is not a Dependency, cached
            // until argObjects is reset.
            return argObjects ??= args?.Where( x => x is not Dependency ).ToArray( );
        }

        Dependency[]? getArgDependencies( )
        {
            return argDependencies ??= args?.OfType<Dependency>( ).ToArray( );
        }

        object? getArgDependency( Type dependencyType )
        {
            // A Dependency passed by the caller whose ContractType equals the parameter type wins;
            // otherwise the service manager is asked, and it also receives the caller's
            // dependencies.
            return
                getArgDependencies( )?.FirstOrDefault( x => x.ContractType == dependencyType )?.Instance ??
                _serviceManager.GetServiceInstance<object>( dependencyType, getArgDependencies( ) );
        }

        object? getNextPositionalArg( )
        {
            // argCarret advances once per plain parameter, so positional arguments are consumed in
            // declaration order.
            return getArguments( )![ argCarret++ ];
        }

        void addParameter( object? parameter )
        {
            ( parameters ?? ( parameters = [ ] ) ).Add( parameter );
        }

        bool activate( out object? inst )
        {
            inst = null;
            // Reset so that the second attempt starts from an empty parameter list and the first
            // positional argument.
            parameters.Clear( );
            argCarret = 0;

            // With null or no positional arguments the lookup uses key 0, meaning an initializer
            // that takes only dependency parameters.
            if ( Initializers.TryGetValue( getArguments( )?.Length ?? 0, out var mbOrCtor ) )
            {
                foreach (var param in mbOrCtor.GetParameters())
                {
                    object? value = null;
                    if (param.GetCustomAttribute(typeof(DependencyAttribute)) is DependencyAttribute dependencyAttribute)
                    {
                        value = getArgDependency(param.ParameterType);
                        // An optional dependency that resolves to null is passed on as null.
                        if (value is null && dependencyAttribute.IsRequired)
                            return false;
                    }
                    else
                    {
                        value ??= getNextPositionalArg( );
                    }

                    addParameter( value );
                }

                if ( mbOrCtor is ConstructorInfo constructorInfo )
                {
                    inst = constructorInfo.Invoke(parameters.ToArray());
                }
                else
                {
                    // Static factory methods are invoked with a null target.
                    inst = mbOrCtor.Invoke(null, parameters.ToArray());
                }
                return true;
            }
            return false;
        }

        if (activate(out instance))
            return true;

        // Fallback when the first attempt failed without positional arguments: the contract type
        // itself becomes the sole positional argument, so an initializer with one plain parameter
        // is tried. argObjects is cleared so that getArguments recomputes from the new args.
        if (getArguments( )?.Length is 0 or null)
        {
            args = [ Attribute.ContractType ];
            argObjects = null;
        }

        return activate( out instance );
    }

    private Dictionary<int, MethodBase>? _initializers;

    internal IServiceAttribute Attribute { get; } = attribute;
}
