/*
 * Reflection helpers that find which interfaces a type implements, matching generic interfaces by
 * their open definition, and that walk a class's base-type chain.
 */
namespace Ixsato.Core.Extensions;

using System;
using System.Collections.Generic;
using System.Linq;

public static class TypeExtension
{
	#region Public Methods and Operators

	public static bool ImplementInterface(this Type type, Type interfaceTypes,
		out IList<Type> correspondingTypes)
	{
		return type.ImplementInterface(new[] { interfaceTypes }, out correspondingTypes);
	}

	public static bool ImplementInterface(this Type type, Type[] interfaceTypes,
		out IList<Type> correspondingTypes)
	{
		// Checks the type's interfaces, plus the type itself when it is an interface. Generic
		// interfaces are compared by definition, so asking for IList<> on List<int> matches and
		// returns the closed IList<int>.
		var queue = type.GetInterfaces().ToList();

		if (type.IsInterface)
		{
			queue.Add(type);
		}

		correspondingTypes = queue
			.Select(t => new { Type = t, BaseInterface = t.IsGenericType ? t.GetGenericTypeDefinition() : t })
			.Where(at => interfaceTypes.Any(t => at.BaseInterface.Equals(t)))
			.Select(at => at.Type)
			.ToList();

		return correspondingTypes.Any();
	}

	public static IList<Type> GetImplementInterface(this Type type, params Type[] interfaceTypes)
	{
		type.ImplementInterface(interfaceTypes, out var correspondingTypes);
		return correspondingTypes ?? new List<Type>();
	}

	public static Type GetSourceImplementation(this Type interfaceType, Type typeInterface)
	{
		if (!interfaceType.IsClass)
		{
			throw new ArgumentException("interfaceType parameter is not a class type");
		}

		if (!typeInterface.IsInterface)
		{
			throw new ArgumentException("typeInterface parameter is not a interface type");
		}

		if (typeInterface.IsGenericTypeDefinition)
		{
			throw new ArgumentException("typeInterface is a generic interface type");
		}

		if (!typeInterface.IsAssignableFrom(interfaceType))
		{
			throw new ArgumentException("typeInterface is not assignable to type");
		}

		var result = interfaceType;

		// Climbs the chain while the base still implements the interface, so the result is the
		// highest such class. Example: C derives from B, B from A, and A implements I; asking on C
		// returns A.
		while (typeInterface.IsAssignableFrom(result.BaseType))
		{
			result = result.BaseType!;
		}

		return result ?? throw new InvalidOperationException("Interface type is not assignable to the type");
	}

	#endregion

	#region Methods

	/// <summary>
	/// Yields the type itself first, then each base type up to and including object.
	/// </summary>
	public static IEnumerable<Type> BaseTypes(this Type type)
	{
		while (type != null)
		{
			yield return type;
			type = type.BaseType;
		}
	}

	#endregion
}
