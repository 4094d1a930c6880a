/*
 * Assembly-level attribute that declares an updater's name, description, GUID and change priority,
 * and optionally the type that implements it. The four-argument constructor sets Delayed factory
 * mode and records no type. The other two constructors set Auto mode, with the type given either
 * directly or as assembly and type names. In Auto mode, RevitUpdaterType resolves those names with
 * Type.GetType on first access and caches the result; in Delayed mode it returns null.
 */
using System;
using Autodesk.Revit.DB;
using Ixsato.Revit.DB;

namespace Ixsato.Revit.DB;

[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true, Inherited = false)]
public class RevitUpdaterAttribute : Attribute
{
	private Type _revitUpdaterType;

	public string UpdaterName { get; }

	public string UpdaterInformation { get; }

	public string RevitUpdaterAssemblyName { get; }

	public string RevitUpdaterTypeName { get; }

	public Type RevitUpdaterType
	{
		get
		{
			if (UpdaterFactoryMode == UpdaterFactoryMode.Auto)
			{
				if (_revitUpdaterType == null)
				{
					// The name is built as "Namespace.Type, AssemblyName", an assembly-qualified
					// form that Type.GetType accepts. If resolution returns null, the field stays
					// null and the lookup is tried again on the next read.
					_revitUpdaterType = Type.GetType(RevitUpdaterTypeName + ", " + RevitUpdaterAssemblyName);
				}
				return _revitUpdaterType;
			}
			return null;
		}
	}

	public ChangePriority ChangePriority { get; internal set; }

	public Guid UpdaterGuid { get; }
	public UpdaterFactoryMode UpdaterFactoryMode { get; }

	public RevitUpdaterAttribute(string updaterName,
					 string updaterInformation,
					 string updaterGuid,
					 ChangePriority changePriority)
	{
		if (string.IsNullOrWhiteSpace(updaterName))
			throw new ArgumentException("'updaterName' cannot be null or white space", nameof(updaterName));
		if (string.IsNullOrWhiteSpace(updaterInformation))
			throw new ArgumentException("'updaterInformation' cannot be null or white space", nameof(updaterInformation));

		UpdaterFactoryMode = UpdaterFactoryMode.Delayed;
		UpdaterName = updaterName;
		UpdaterInformation = updaterInformation;
		// Guid.Parse throws on a null or malformed string, so a bad GUID makes the attribute fail
		// to construct.
		UpdaterGuid = Guid.Parse(updaterGuid);
		ChangePriority = changePriority;
		UpdaterFactoryMode = UpdaterFactoryMode.Delayed;
	}

	public RevitUpdaterAttribute(string updaterName,
					 string updaterInformation,
					 string updaterGuid,
					 Type revitUpdaterType,
					 ChangePriority changePriority)
		: this(updaterName,
		   updaterInformation,
		   updaterGuid,
		   revitUpdaterType?.Assembly.GetName().Name,
		   revitUpdaterType?.FullName,
		   changePriority)
	{
		// This check runs only after the chained constructor has accepted the null names derived
		// from a null type.
		if (revitUpdaterType == null)
		{
			throw new ArgumentNullException(nameof(revitUpdaterType));
		}

		// Storing the type directly lets RevitUpdaterType return it without a name lookup.
		_revitUpdaterType = revitUpdaterType;
	}

	public RevitUpdaterAttribute(string updaterName,
					 string updaterInformation,
					 string updaterGuid,
					 string revitUpdaterAssemblyName,
					 string revitUpdaterTypeName,
					 ChangePriority changePriority)
	{
		if (string.IsNullOrWhiteSpace(updaterName))
			throw new ArgumentException("'updaterName' cannot be null or white space", nameof(updaterName));
		if (string.IsNullOrWhiteSpace(updaterInformation))
			throw new ArgumentException("'updaterInformation' cannot be null or white space", nameof(updaterInformation));

		UpdaterName = updaterName;
		UpdaterInformation = updaterInformation;
		UpdaterGuid = Guid.Parse(updaterGuid);
		RevitUpdaterAssemblyName = revitUpdaterAssemblyName;
		RevitUpdaterTypeName = revitUpdaterTypeName;
		ChangePriority = changePriority;
		UpdaterFactoryMode = UpdaterFactoryMode.Auto;
	}
}
