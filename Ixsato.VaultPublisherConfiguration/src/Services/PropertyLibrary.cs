/*
 * Caches Vault property definitions per entity class, and reads, copies and tags property and
 * attribute values on Vault entities. Construction fills the per-class lists through
 * RefreshPropertiesColections, which queries Vault once per class and then merges the results into
 * AllProperties. Lookup methods such as GetPropertyCollectionByClassId and
 * GetPropertiesItemsByType read only those cached lists until the next refresh. The value readers
 * query the Vault property service on every call. CopyProperties chains
 * GetPropertyValuesByVdfEntity, BuildPropsForUpdate and FileMaster.UpdateProperties to copy user
 * values from one file onto another, and most methods wrap failures in a plain Exception whose
 * message carries the class name, method name and inner message.
 */
using Ixsato.ADC.Common4VLT;
using Ixsato.VaultPublisherConfiguration.CentralConfig;
using Ixsato.VaultPublisherConfiguration.Enums;
using Ixsato.VaultPublisherConfiguration.Properties;
using Autodesk.Connectivity.WebServices;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;


namespace Ixsato.VaultPublisherConfiguration.Services
{
	/// <summary>
	/// Relies on VPCCore from BaseService for the Vault connection and the IsVaultPro flag, both
	/// read at call time; the constructor already queries Vault, so the connection must be usable
	/// before an instance is created.
	/// </summary>
	public class PropertyLibrary : BaseService
	{
		#region //---> Base methods
		public PropertyLibrary(PublisherConfigurationCore vpcCore)
			: base(vpcCore)
		{
			// Runs the full Vault query during construction, so a failure here makes the
			// constructor throw and no instance is created.
			InitializeComponents();
		}

		void InitializeComponents()
		{
			try
			{
				//Initialize properties
				AllProperties = new List<PropertyItemSettingConfiguration>();
				// Every list starts empty so that the lists a refresh leaves alone (Item and ECO
				// on a non-Pro Vault, and custom entities) are never null for the lookup methods.
				FileProperties = new List<PropertyItemSettingConfiguration>();
				FolderProperties = new List<PropertyItemSettingConfiguration>();
				ItemProperties = new List<PropertyItemSettingConfiguration>();
				EcoProperties = new List<PropertyItemSettingConfiguration>();
				CustEntProperties = new List<PropertyItemSettingConfiguration>();
				// Built from the DateFormats enum alone, so it needs no Vault call and is not
				// rebuilt by RefreshPropertiesColections.
				ConversionDateFormatItems = GetConversionDateFormatItems();

				RefreshPropertiesColections();
			}
			catch (Exception ex)
			{
				// The original exception is not attached as an inner exception; only its message
				// survives, embedded in the resource text with the class and method names.
				throw new Exception(string.Format(Resources.ErrorDuringPropertyServicesInitialization, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
			}
		}



		#endregion
		#region //---> Public Methods

		/// <summary>
		/// Refresh the user property collections from Vault
		/// </summary>
		public void RefreshPropertiesColections()
		{
			try
			{
				//Initialize properties
				FileProperties = GetPropertiesByClassId(EntityClassIds.File);
				FolderProperties = GetPropertiesByClassId(EntityClassIds.Folder);

				// Load information only for vault professional
				if (VPCCore.AdminService.IsVaultPro)
				{
					// On a non-Pro Vault these two lists keep whatever they held before, which is
					// the empty list after construction.
					ItemProperties = GetPropertiesByClassId(EntityClassIds.Item);
					EcoProperties = GetPropertiesByClassId(EntityClassIds.ChangeOrder);
				}

				// Must run after the per-class lists are replaced, because the merge reads those
				// properties; GetPropertiesByClassId builds fresh instances on each refresh, so
				// ClassIds merged on an earlier refresh do not pile up.
				AllProperties = GetAllPropertiesCollection();
			}
			catch (Exception ex)
			{
				throw new Exception(string.Format(Resources.ErrorDuringInitializationOfVaultPropertyCollections, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
			}
		}

		/// <summary>
		/// Get consolidated list of all properties without duplicating items that are shared
		/// between entites.
		/// </summary>
		/// <returns></returns>
		List<PropertyItemSettingConfiguration> GetAllPropertiesCollection()
		{
			try
			{
				List<PropertyItemSettingConfiguration> retval = new List<PropertyItemSettingConfiguration>();
				// The order of the calls below decides which instance survives a merge: for a
				// property with Id 12 found in both the File and Item lists, the File list's
				// instance is kept and its ClassIds becomes [File, Item].
				List<PropertyItemSettingConfiguration> tempAllProps = new List<PropertyItemSettingConfiguration>();

				AddProperties(FileProperties, ref tempAllProps);		// FILE
				AddProperties(FolderProperties, ref tempAllProps);		// FOLDER

				// The same Pro check as in RefreshPropertiesColections keeps Item and ECO
				// definitions out of the merged list on a non-Pro Vault.
				if (VPCCore.AdminService.IsVaultPro)
				{
					AddProperties(ItemProperties, ref tempAllProps);		// ITEM
					AddProperties(EcoProperties, ref tempAllProps);			// CHANGE ORDER
				}

				// Order
				return tempAllProps.OrderBy(p => p.VdfProperty.DisplayName).ToList();
			}
			catch (Exception ex)
			{
				throw new Exception(string.Format(Resources.ErrorGettingCollectionOfAllVaultProperties, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message));
			}
		}

		/// <summary>
		/// 1st verify all entity.
		/// 2nd if there is an item that is not loaded, add it. if yes, join the entity id to the collection defined.
		/// </summary>
		/// <param name="properties"></param>
		/// <param name="retval"></param>
		void AddProperties(List<PropertyItemSettingConfiguration> properties, ref List<PropertyItemSettingConfiguration> retval)
		{
			// A null or empty input list adds nothing and leaves retval as it was.
			if (properties != null && properties.Any())
			{
				foreach (PropertyItemSettingConfiguration item in properties)
				{
					// Matching is by VdfProperty.Id alone, so two definitions sharing an Id are
					// treated as one property whatever their display names.
					if (!retval.Exists(p => p.VdfProperty.Id.Equals(item.VdfProperty.Id)))
					{
						retval.Add(item);
					}
					else
					{
						// The extra classes are appended to the instance already in retval, which
						// is the same object referenced from its own per-class list, so that
						// list's item also reports them; repeated class entries are not filtered
						// out.
						retval.Find(p => p.VdfProperty.Id.Equals(item.VdfProperty.Id)).ClassIds.AddRange(item.ClassIds);
					}
				}
			}
		}

		/// <summary>
		/// Load a data object (existent user properties in Vault)
		/// </summary>
		/// <param name="classId"></param>
		/// <returns></returns>
		List<PropertyItemSettingConfiguration> GetPropertiesByClassId(EntityClassIds classId)
		{
			List<PropertyItemSettingConfiguration> retval = new List<PropertyItemSettingConfiguration>();
			List<PropertyItemSettingConfiguration> retvalDefinitions = new List<PropertyItemSettingConfiguration>();

			try
			{
				// Queries Vault on each call with the IncludeAll filter; only the dictionary's
				// Values are used and its keys are discarded.
				ICollection<PropertyDefinition> resultProperties = VPCCore.Connection.PropertyManager.GetPropertyDefinitions(
							classId.ToVaultEntityClassId()
						, null, PropertyDefinitionFilter.IncludeAll).Values;

				if (resultProperties != null)
				{
					foreach (PropertyDefinition vdfProperty in resultProperties)
					{
						// Only boolean, date-time, numeric and string definitions are kept; any
						// other data type is left out of the cached lists.
						if (vdfProperty.DataType == PropertyDefinition.PropertyDataType.Bool
							|| vdfProperty.DataType == PropertyDefinition.PropertyDataType.DateTime
							|| vdfProperty.DataType == PropertyDefinition.PropertyDataType.Numeric
							|| vdfProperty.DataType == PropertyDefinition.PropertyDataType.String
							)
						{
							PropertyItemSettingConfiguration propertyItem = new PropertyItemSettingConfiguration();
							// ClassIds starts with the single queried class; AddProperties may
							// extend it later during the merge.
							propertyItem.ClassIds.Add(classId);
							propertyItem.VdfProperty = vdfProperty;
							propertyItem.DataType = vdfProperty.DataType.ToPropertyTypesEnum();

							// Definitions with Id 0 are dropped, so a lookup by Id against the
							// cached lists never finds an entry with Id 0.
							if (propertyItem.VdfProperty.Id != 0)
							{
								retval.Add(propertyItem);
							}
						}
					}
				}

				// ToList and Order
				retval = retval.OrderBy(p => p.VdfProperty.DisplayName).ToList();
				return retval;
			}
			catch (Exception ex) { throw new Exception(string.Format(Resources.ErrorGettingVaultPropertiesForEntity, GetType().Name, MethodBase.GetCurrentMethod().Name, classId.GetDescription(), ex.Message)); }
		}

		/// <summary>
		/// Get user properties colledtion
		/// </summary>
		/// <param name="classId"></param>
		/// <param name="propertyType"></param>
		/// <returns></returns>
		public List<PropertyItemSettingConfiguration> GetPropertiesItemsByType(EntityClassIds classId, PropertyTypes propertyType = PropertyTypes.NA)
		{
			// An empty list is returned when the class has no cached properties.
			List<PropertyItemSettingConfiguration> retval = new List<PropertyItemSettingConfiguration>();

			try
			{
				// Obtener elementos
				List<PropertyItemSettingConfiguration> originalRetval = GetPropertyCollectionByClassId(classId);

				if (originalRetval != null && originalRetval.Any())
				{
					// The type comparison is exact, including for the default NA, so a call
					// without propertyType returns only items whose DataType is NA, not every
					// item.
					retval = originalRetval.Where(p => p.DataType.Equals(propertyType)).ToList();
				}

				// Ordenar siempre
				retval = retval.OrderBy(p => p.VdfProperty.DisplayName).ToList();

				return retval;
			}
			catch (Exception ex) {throw new Exception(string.Format(Resources.ErrorGettingVaultPropertiesForEntityAndPropertyType, GetType().Name, MethodBase.GetCurrentMethod().Name, classId.GetDescription(), propertyType.GetDescription(), ex.Message)); }
		}

		/// <summary>
		/// Get user property collection
		/// </summary>
		/// <param name="classId"></param>
		/// <returns></returns>
		public List<PropertyItemSettingConfiguration> GetPropertyCollectionByClassId(EntityClassIds classId)
		{
			// Any class value the switch does not handle falls through to this empty list, new on
			// each call; handled values return the cached list itself, not a copy, so changes made
			// by a caller show up in later lookups.
			List<PropertyItemSettingConfiguration> propertyCollection = new List<PropertyItemSettingConfiguration>();

			try
			{
				switch (classId)
				{
					case EntityClassIds.File:
						propertyCollection = FileProperties;
						break;
					case EntityClassIds.Folder:
						propertyCollection = FolderProperties;
						break;
					case EntityClassIds.Item:
						propertyCollection = ItemProperties;
						break;
					case EntityClassIds.ChangeOrder:
						propertyCollection = EcoProperties;
						break;
					case EntityClassIds.CustomEntity:
						propertyCollection = CustEntProperties;
						break;
					case EntityClassIds.NA:
						// NA maps to the merged list built by GetAllPropertiesCollection.
						propertyCollection = AllProperties;
						break;
					default:
						break;
				}

				return propertyCollection;
			}
			catch (Exception ex) { throw new Exception(string.Format(Resources.ErrorGettingPropertyCollectionForEntity, GetType().Name, MethodBase.GetCurrentMethod().Name, classId.GetDescription(), ex.Message)); }
		}

		/// <summary>
		/// Get user property
		/// </summary>
		/// <param name="classId"></param>
		/// <param name="propertyId"></param>
		/// <returns></returns>
		public PropertyItemSettingConfiguration GetPropertyItemByEntityClassIdAndId(EntityClassIds classId, long propertyId)
		{
			PropertyItemSettingConfiguration retval = null;

			try
			{
				// Negative ids return null at once; zero and positive ids are searched.
				if (propertyId < 0)
				{
					return retval;
				}

				// Reads only the cached list, so a definition created in Vault after the last
				// refresh is not found until RefreshPropertiesColections runs again; List.Find
				// yields null when nothing matches.
				retval = GetPropertyCollectionByClassId(classId).Find(p => p.VdfProperty.Id.Equals(propertyId));

				return retval;
			}
			catch (Exception ex) { throw new Exception(string.Format(Resources.ErrorGettingObjectPropertyItemForEntitiesAndPropertyId, GetType().Name, MethodBase.GetCurrentMethod().Name, classId.GetDescription(), propertyId, ex.Message)); }
		}

		/// <summary>
		/// Get vdf property
		/// </summary>
		/// <param name="classId"></param>
		/// <param name="propertyId"></param>
		/// <returns></returns>
		internal PropertyDefinition GetVdfPropertyByEntityClassIdAndId(EntityClassIds classId, long propertyId)
		{
			PropertyDefinition retval = null;

			try
			{
				if (propertyId < 0)
				{
					return retval;
				}

				// Unlike the cached lookup, this asks Vault directly and applies no data-type or
				// zero-Id filter, so it can return definitions the cached lists leave out.
				ICollection<PropertyDefinition> properties = VPCCore.Connection.PropertyManager.GetPropertyDefinitions(
							classId.ToVaultEntityClassId()
						, null, PropertyDefinitionFilter.IncludeAll).Values;

				if (properties != null)
				{
					retval = properties.ToList().Find(p => p.Id.Equals(propertyId));
				}

				return retval;
			}
			catch (Exception ex) { throw new Exception(string.Format(Resources.ErrorGettingObjectVdfPropertiesForEntitiesAndPropertyId, GetType().Name, MethodBase.GetCurrentMethod().Name, classId.GetDescription(), propertyId, ex.Message)); }
		}

		/// <summary>
		/// Get item vdf value
		/// </summary>
		/// <param name="entityClassId"></param>
		/// <param name="vdfEntity"></param>
		/// <param name="vdfPropertyDefinition"></param>
		/// <returns></returns>
		internal PropInst GetPropInstByPropId(EntityClassIds entityClassId, IEntity vdfEntity, PropertyDefinition vdfPropertyDefinition)
		{
			PropInst retval = null;

			try
			{
				// Fetches every property value of the entity's iteration in one service call and
				// scans them locally; the class id comes from the caller, not from the entity.
				PropInst[] propertyValues = VPCCore.Connection.WebServiceManager.PropertyService.GetPropertiesByEntityIds(entityClassId.ToVaultEntityClassId(), new long[] { vdfEntity.EntityIterationId });

				if (propertyValues != null)
				{
					foreach (var item in propertyValues)
					{
						// The loop does not stop at the first match, so if several values share
						// the definition Id the last one wins; no match leaves null.
						if (item.PropDefId.Equals(vdfPropertyDefinition.Id))
						{
							retval = item;
						}
					}
				}

				return retval;
			}
			catch (Exception ex) { throw new Exception(string.Format(Resources.ErrorObtainingValueForPropertyForTheEntity, GetType().Name, MethodBase.GetCurrentMethod().Name, vdfPropertyDefinition, vdfEntity.EntityName, ex.Message)); }
		}

		/// <summary>
		/// Get a collection of item properties
		/// </summary>
		/// <param name="vdfEntity"></param>
		/// <returns></returns>
		public List<PropInst> GetPropertyValuesByVdfEntity(IEntity vdfEntity)
		{
			List<PropInst> propertyValues = new List<PropInst>();

			try
			{
				if (vdfEntity != null)
				{
					// Here the class id is taken from the entity itself, so any entity class works
					// without the caller naming it.
					PropInst[] arrayPropInst = VPCCore.Connection.WebServiceManager.PropertyService.GetPropertiesByEntityIds(vdfEntity.EntityClass.Id, new long[] { vdfEntity.EntityIterationId });

					// A null or empty service result leaves the initial empty list, so callers
					// never receive null.
					if (arrayPropInst != null && arrayPropInst.Any())
					{
						propertyValues = arrayPropInst.ToList();
					}
				}

				return propertyValues;
			}
			catch (Exception ex) { throw new Exception(string.Format(Resources.ErrorGettingPropertyValuesToEntity, GetType().Name, MethodBase.GetCurrentMethod().Name, ex.Message)); }
		}

		/// <summary>
		/// Get file prop
		/// </summary>
		/// <param name="vdfEntity"></param>
		/// <param name="vdfProperty"></param>
		/// <returns></returns>
		internal object GetFilePropInst(IEntity vdfEntity, PropertyDefinition vdfProperty)
		{
			object retval = null;
			try
			{
				// The check sits inside the try, so this exception is caught below and rewrapped
				// with the file-specific message.
				if (vdfEntity == null)
				{
					throw new Exception(Resources.TheFileToBuildANameIsNull);
				}

				PropInst result = GetPropInstByPropId(EntityClassIds.File, vdfEntity, vdfProperty);

				if (result != null)
				{
					// Returns the raw Val of the PropInst, or null when the file has no value for
					// that definition.
					retval = result.Val;
				}

				return retval;
			}
			catch (Exception ex) { throw new Exception(string.Format(Resources.ErrorDuringObtainFilesPropertyInVault, GetType().Name, MethodBase.GetCurrentMethod().Name, vdfProperty.DisplayName, ex.Message)); }
		}

		/// <summary>
		/// /Get folder prop
		/// </summary>
		/// <param name="vdfEntity"></param>
		/// <param name="vdfProperty"></param>
		/// <returns></returns>
		internal object GetFolderPropInst(IEntity vdfEntity, PropertyDefinition vdfProperty)
		{
			object retval = null;
			try
			{
				if (vdfEntity == null)
				{
					throw new Exception(Resources.TheFolderToBuildANameIsNull);
				}

				// Same pattern as GetFilePropInst, with the folder class id and folder messages.
				PropInst result = GetPropInstByPropId(EntityClassIds.Folder, vdfEntity, vdfProperty);

				if (result != null)
				{
					retval = result.Val;
				}

				return retval;
			}
			catch (Exception ex) { throw new Exception(string.Format(Resources.ErrorDuringObtainFoldersPropertyInVault, GetType().Name, MethodBase.GetCurrentMethod().Name, vdfProperty.DisplayName, ex.Message)); }
		}

		/// <summary>
		/// Get item prop
		/// </summary>
		/// <param name="vdfEntity"></param>
		/// <param name="vdfProperty"></param>
		/// <returns></returns>
		internal object GetItemPropInst(IEntity vdfEntity, PropertyDefinition vdfProperty)
		{
			object retval = null;
			try
			{
				if (vdfEntity == null)
				{
					// Unlike the file, folder, change order and custom entity readers, a null
					// entity here yields null instead of an exception.
					return retval;
				}

				PropInst result = GetPropInstByPropId(EntityClassIds.Item, vdfEntity, vdfProperty);

				if (result != null)
				{
					retval = result.Val;
				}

				return retval;
			}
			catch (Exception ex) { throw new Exception(string.Format(Resources.ErrorDuringObtainItemsPropertyInVault, GetType().Name, MethodBase.GetCurrentMethod().Name, vdfProperty.DisplayName, ex.Message)); }
		}

		/// <summary>
		/// Get change oder prop
		/// </summary>
		/// <param name="vdfEntity"></param>
		/// <param name="vdfProperty"></param>
		/// <returns></returns>
		internal object GetChangeOderPropInst(IEntity vdfEntity, PropertyDefinition vdfProperty)
		{
			object retval = null;
			try
			{
				if (vdfEntity == null)
				{
					throw new Exception(Resources.TheChangeOrderToBuildANameIsNull);
				}

				PropInst result = GetPropInstByPropId(EntityClassIds.ChangeOrder, vdfEntity, vdfProperty);

				if (result != null)
				{
					retval = result.Val;
				}

				return retval;
			}
			catch (Exception ex) { throw new Exception(string.Format(Resources.ErrorDuringObtainChangeOrdersPropertyInVault, GetType().Name, MethodBase.GetCurrentMethod().Name, vdfProperty.DisplayName, ex.Message)); }
		}

		/// <summary>
		/// Get CUSTOM ENTITY prop
		/// </summary>
		/// <param name="vdfEntity"></param>
		/// <param name="vdfProperty"></param>
		/// <returns></returns>
		internal object GetCustomEntityPropInst(IEntity vdfEntity, PropertyDefinition vdfProperty)
		{
			object retval = null;
			try
			{
				if (vdfEntity == null)
				{
					throw new Exception(Resources.TheCustomObjectToBuildANameIsNull);
				}

				// Passes the custom entity class id so the property service is asked for custom
				// entity values of that iteration.
				PropInst result = GetPropInstByPropId(EntityClassIds.CustomEntity, vdfEntity, vdfProperty);

				if (result != null)
				{
					retval = result.Val;
				}

				return retval;
			}
			catch (Exception ex) { throw new Exception(string.Format(Resources.ErrorDuringObtainCustomObjectsPropertyInVault, GetType().Name, MethodBase.GetCurrentMethod().Name, vdfProperty.DisplayName, ex.Message)); }
		}

		/// <summary>
		/// Load property configurations
		/// </summary>
		/// <returns></returns>
		public List<DateFormatItem> GetConversionDateFormatItems()
		{
			List<DateFormatItem> retval = new List<DateFormatItem>();
			// Enum.GetValues returns values ordered by their underlying numbers, so the list
			// follows that order; only NA is skipped, giving one item per other enum member.
			foreach (DateFormats item in Enum.GetValues(typeof(DateFormats)))
			{
				if (item != DateFormats.NA)
				{
					DateFormatItem dateFormat = new DateFormatItem();
					dateFormat.ConversionDateFormat = item;
					retval.Add(dateFormat);
				}
			}
			return retval;
		}

		/// <summary>
		/// Copy properties to a new entity (file)
		/// </summary>
		/// <param name="soureceEntity">Original file entity</param>
		/// <param name="publishedFileEntityItem">Entity to copy wuth properties</param>
		/// <returns>Up to date entitiy that was received</returns>
		public EntityItem CopyProperties(EntityItem soureceEntity, EntityItem publishedFileEntityItem)
		{
			// The VDF FileIteration is turned into the web-service File through an explicit
			// conversion; the check below throws ArgumentException when this yields null.
			File originalVdfFile = (Autodesk.Connectivity.WebServices.File)(soureceEntity.VdfEntity as FileIteration);

			if (originalVdfFile == null)
			{
				throw new ArgumentException(string.Format(Resources.EntityIsNotFile, soureceEntity));
			}

			// The check-in comment carries the source file's name, version number, revision label,
			// iteration Id and master Id, tying the published file's update to its source.
			string updateComment = string.Format(Resources.UpdatePropertiesTheFileWasCreatedByFromTheOriginalFileVersionRevisionIterationIdMasterId
								  , PublisherConfigurationCore.AppNameStatic
								  , originalVdfFile.Name
								  , originalVdfFile.VerNum
								  , originalVdfFile.FileRev.Label
								  , originalVdfFile.Id
								  , originalVdfFile.MasterId);

			//Get all properties for this file
			List<PropInst> originalProperties = GetPropertyValuesByVdfEntity(soureceEntity.VdfEntity);

			//Build a list of properties
			Dictionary<long, object> updateProperties = BuildPropsForUpdate(originalProperties);

			File file2Update = (Autodesk.Connectivity.WebServices.File)(publishedFileEntityItem.VdfEntity as FileIteration);

			// FileMaster.UpdateProperties receives values keyed by definition Id; the File it
			// returns, not file2Update, is wrapped in a new VDF FileIteration so the caller gets
			// an EntityItem for the updated file.
			File resultFile = FileMaster.UpdateProperties(VPCCore.Connection, file2Update, updateProperties, updateComment);

			return new EntityItem(new Autodesk.DataManagement.Client.Framework.Vault.Currency.Entities.FileIteration(VPCCore.Connection, resultFile));
		}

		/// <summary>
		/// Obtain a return a dictionary with PropertyDefinition and its new value
		/// </summary>
		/// <param name="propInsts"></param>
		/// <returns></returns>
		Dictionary<long, object> BuildPropsForUpdate(List<PropInst> propInsts)
		{
			string retval = string.Empty;

			Dictionary<long, object> propConfiguration = new Dictionary<long, object>();

			try
			{
				// Definitions are fetched for the FILE class only, so values whose definitions
				// belong to other classes never match.
				PropDef[] allPropDefs = VPCCore.Connection.WebServiceManager.PropertyService.GetPropertyDefinitionsByEntityClassId("FILE");

				foreach (PropInst propInst in propInsts)
				{
					foreach (PropDef propDef in allPropDefs)
					{
						// System and inactive definitions are skipped; for example values for
						// definition 5 (user, active) and 7 (system) give a dictionary holding
						// only key 5 with its value.
						if (!propDef.IsSys && propDef.IsAct)
						{
							if (propDef.Id.Equals(propInst.PropDefId))
							{
								// Dictionary.Add throws on a repeated key, so two PropInst entries
								// with the same PropDefId end the build with an exception rethrown
								// below with its message only.
								propConfiguration.Add(propDef.Id, propInst.Val);
							}
						}
					}
				}

				return propConfiguration;
			}
			catch (Exception ex) { throw new Exception(ex.Message); }
		}

		/// <summary>
		/// Write an attribute in a VAULT ENTITY
		/// </summary>
		/// <param name="ei">Entity</param>
		/// <param name="attributeNamespace">Attribute namespace</param>
		/// <param name="attributeName">Attribute name</param>
		/// <param name="attributeValue">Attribute value</param>
		public void SetEntityAttribute(EntityItem ei, string attributeNamespace, string attributeName, string attributeValue)
		{
			try
			{
				// Both argument checks are inside the try, so their ArgumentException is caught
				// below and the caller receives a plain Exception with the composed message.
				if (ei == null)
				{
					throw new ArgumentException(Resources.EntityForSetAttributeIsNull);
				}

				if (string.IsNullOrWhiteSpace(attributeName))
				{
					throw new ArgumentException(Resources.AttributeNameIsNull);
				}

				// Namespace and value are passed through unchecked; only the name must be
				// non-blank, and the attribute is written against the entity's iteration Id.
				VPCCore.Connection.WebServiceManager.PropertyService.SetEntityAttribute(
				   ei.VdfEntity.EntityIterationId, attributeNamespace, attributeName, attributeValue);
			}
			catch (Exception ex)
			{
				// Each non-blank part adds its own fragment: name "Status" and value "Done" with a
				// blank namespace give the resource text, " name 'Status'", a line break, "with
				// value 'Done'", a line break, then "." and the inner message.
				string message = string.Format(Resources.ErrorWritingAnAttribute, GetType().Name, MethodBase.GetCurrentMethod().Name);

				if (!string.IsNullOrWhiteSpace(attributeName))
				{
					message += string.Format(" name '{0}'\r\n", attributeName);
				}
				if (!string.IsNullOrWhiteSpace(attributeValue))
				{
					message += string.Format("with value '{0}'\r\n", attributeValue);
				}
				if (!string.IsNullOrWhiteSpace(attributeNamespace))
				{
					message += string.Format("in namespace\r\n'{0}'", attributeNamespace);
				}

				message += string.Format(".\r\n{0}", ex.Message);
				throw new Exception(message);
			}
		}

		/// <summary>
		/// Get an attribute from an entity
		/// </summary>
		/// <param name="attributeNamespace">Namespace</param>
		/// <param name="ei">Entity</param>
		/// <returns>List of attributes</returns>
		public List<EntityAttribute> GetEntityAttribute(EntityItem ei, string attributeNamespace)
		{
			try
			{
				List<EntityAttribute> entityAttributes = new List<EntityAttribute>();

				if (ei == null)
				{
					throw new ArgumentException("Entity for get attribute is NULL");
				}

				// Unlike SetEntityAttribute, the namespace is required here, and no name is taken
				// because all attributes in the namespace are returned.
				if (string.IsNullOrWhiteSpace(attributeNamespace))
				{
					throw new ArgumentException("Attribute namespace is NULL");
				}

				Autodesk.Connectivity.WebServices.EntAttr[] attributesResults = VPCCore.Connection.WebServiceManager.PropertyService.GetEntityAttributes(ei.VdfEntity.EntityIterationId, attributeNamespace);

				if (attributesResults != null)
				{
					// Each returned EntAttr becomes an EntityAttribute tied to the same
					// EntityItem; a null service result gives an empty list.
					entityAttributes.AddRange(attributesResults.Select(ea => new EntityAttribute(ei, ea.Attr, ea.Val)));
				}

				return entityAttributes;
			}
			catch (Exception ex)
			{
				// Messages in this method are literal English strings rather than resource texts.
				throw new Exception(string.Format("{0}/{1}: Error reading an attribute", GetType().Name, MethodBase.GetCurrentMethod().Name) +
					string.Format(".\r\n{0}", ex.Message));
			}
		}
		#endregion //<--- Public Methods
		#region //---> Encapsulated properties
		/// <summary>
		/// Setters are private and RefreshPropertiesColections replaces the per-class and merged
		/// lists with new instances, so a caller that kept an earlier list reference keeps seeing
		/// the old contents.
		/// </summary>
		public List<PropertyItemSettingConfiguration> AllProperties { get; private set; }	//All user Properties
		public List<PropertyItemSettingConfiguration> FileProperties { get; private set; }	//FILEs user propertyes
		public List<PropertyItemSettingConfiguration> ItemProperties { get; private set; }	//ITEMs user propertyes
		public List<PropertyItemSettingConfiguration> FolderProperties { get; private set; } //FOLDERs user propertyes
		public List<PropertyItemSettingConfiguration> EcoProperties { get; private set; }   //ECOs user propertyes
		public List<PropertyItemSettingConfiguration> CustEntProperties { get; private set; }//CUSTOM ENTITYs user propertyes
		public List<DateFormatItem> ConversionDateFormatItems { get; private set; }
		#endregion //<--- Encapsulated properties
	}
}
