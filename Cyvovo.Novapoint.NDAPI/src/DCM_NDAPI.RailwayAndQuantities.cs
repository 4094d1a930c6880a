/*
 * Each public method wraps one request to the Novapoint service: it checks the connection with
 * EnsureClientConnected, builds a command object, fills it from its arguments, passes it to the
 * shared NovapointClient.Instance through ProcessCommand, then copies fields of the command's
 * Result into out, ref or pointer parameters and returns an integer code. Task and project GUIDs
 * arrive as base64 strings and become Guid values through DecodeBase64GUID or
 * SelectActiveTaskGUID. Every method returns -1 when the client is not connected, either directly
 * or through the overload it delegates to. Some methods turn a service code of 1 into 0, while
 * others pass ErrorCode through unchanged. The shorter alignment overloads all funnel into one
 * full implementation per operation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace  Cyvovo.Novapoint.NDAPI
{

	using Service;
	using Service.Client;
	using Service.Commands;
	using Service.Geometry;

	public partial class DCM_NDAPI
	{
		/// <summary>
		/// Looks up a task folder's name by its numeric id and returns the service's ErrorCode
		/// unchanged.
		/// </summary>
		public int GetTaskFolderNameFromId( int taskFolderId, out string out_taskFolderName )
		{
			if (!EnsureClientConnected())
			{
				// An out parameter must be assigned on every path, so the disconnected case
				// reports a null name.
				out_taskFolderName = null;
				return -1;
			}

			GetTaskFolderNameFromIdCommand command = new GetTaskFolderNameFromIdCommand();
			command.TaskFolderId = taskFolderId;

			Cyvovo.Novapoint.Service.Client.NovapointClient.Instance.ProcessCommand(command);
			GetTaskFolderNameFromIdCommandResult result = command.Result;

			out_taskFolderName = result.TaskFolderName;

			return result.ErrorCode;
		}

		/// <summary>
		/// Reverse of GetTaskFolderNameFromId: it resolves a folder name to its id and reports 0 as
		/// the id when there is no connection.
		/// </summary>
		public int GetTaskFolderIdFromName( string taskFolderName, out int out_taskFolderId )
		{
			if (!EnsureClientConnected())
			{
				out_taskFolderId = 0;
				return -1;
			}

			GetTaskFolderIdFromNameCommand command = new GetTaskFolderIdFromNameCommand();
			command.TaskFolderName = taskFolderName;

			Cyvovo.Novapoint.Service.Client.NovapointClient.Instance.ProcessCommand(command);
			GetTaskFolderIdFromNameCommandResult result = command.Result;

			out_taskFolderId = result.TaskFolderId;

			return result.ErrorCode;
		}

		/// <summary>
		/// Reads the railway schematic analysis data of one task as a string. The task id is
		/// decoded with DecodeBase64GUID directly, not through SelectActiveTaskGUID as the
		/// alignment and quantity methods below do.
		/// </summary>
		public int GetRailwaySchematicAnalysisData( [In] string taskGuid64, [Out] out string out_railwaySchematicAnalysisData )
		{
			if ( !EnsureClientConnected() )
			{
				out_railwaySchematicAnalysisData = null;
				return -1;
			}

			GetRailwaySchematicAnalysisDataCommand command = new GetRailwaySchematicAnalysisDataCommand();
			// The decoded value must be accepted by a Guid constructor, otherwise the constructor
			// throws before any command is sent.
			command.TaskGUID = new Guid(DecodeBase64GUID(taskGuid64));

			Cyvovo.Novapoint.Service.Client.NovapointClient.Instance.ProcessCommand(command);
			GetRailwaySchematicAnalysisDataCommandResult result = command.Result;

			out_railwaySchematicAnalysisData = result.Data;

			return result.ErrorCode;
		}

		/// <summary>
		/// Counterpart of GetRailwaySchematicAnalysisData: it writes the given string for the task
		/// and returns the service's code unchanged.
		/// </summary>
		public int SetRailwaySchematicAnalysisData(  [In] string taskGuid64, [In] string railwaySchematicAnalysisData )
		{
			if (!EnsureClientConnected())
				return -1;

			SetRailwaySchematicAnalysisDataCommand command = new SetRailwaySchematicAnalysisDataCommand();
			command.TaskGUID = new Guid(DecodeBase64GUID(taskGuid64));
			command.Data = railwaySchematicAnalysisData;

			Cyvovo.Novapoint.Service.Client.NovapointClient.Instance.ProcessCommand(command);

			SetRailwaySchematicAnalysisDataCommandResult result = (SetRailwaySchematicAnalysisDataCommandResult)command.Result;

			return result.ErrorCode;
		}

		/// <summary>
		/// The caller must supply memory for one double at pos, which receives the position only
		/// after a connected call. On the -1 path nothing is written through pos.
		/// </summary>
		unsafe public int GetPositionOnReflink([In]int* in_objectID, [In]int* in_typeID, [In]int* in_version, [In]int mode, [In]double x, [In]double y, [Out]double* pos)
		{
			if (!EnsureClientConnected())
				return -1;

			GetPositionOnReflinkCommand command = new GetPositionOnReflinkCommand();
			// The int mode is reinterpreted as the RefLinkPositionType member with the same
			// numeric value.
			command.PositionType = (GetPositionOnReflinkCommand.RefLinkPositionType)mode;
			// in_objectID must point to readable memory; its value is read once and sent as
			// AlignmentId.
			command.AlignmentId = *in_objectID;
			command.X = x;
			command.Y = y;

			Cyvovo.Novapoint.Service.Client.NovapointClient.Instance.ProcessCommand(command);
			GetPositionOnReflinkCommandResult result = command.Result;

			*pos = result.Position;

			return result.ErrorCode;
		}



		/// <summary>
		/// Creates a schematic analysis object of the named entity type in the task and hands back
		/// the new object's id from the result.
		/// </summary>
		public int CreateRailwaySchematicAnalysisObject( [In] string taskGuid64, [In] string objectTypeName, [Out]out string out_objectID )
		{
			if (!EnsureClientConnected())
			{
				out_objectID = null;
				return -1;
			}

			out_objectID = "";
			CreateRailwaySchematicAnalysisObjectCommand command = new CreateRailwaySchematicAnalysisObjectCommand();
			command.TaskGUID = new Guid(DecodeBase64GUID(taskGuid64));
			command.SchematicsEntityType = objectTypeName;

			Cyvovo.Novapoint.Service.Client.NovapointClient.Instance.ProcessCommand(command);
			CreateRailwaySchematicAnalysisObjectCommandResult result = command.Result;

			out_objectID = result.ObjectId;

			return result.ErrorCode;
		}

		/// <summary>
		/// Finds the project that owns the task and then deletes the object from that project
		/// through DeleteObjectFromProject. The result is -1 without a connection, -8 when no
		/// project GUID can be found, and otherwise DeleteObjectFromProject's code.
		/// </summary>
		public int DeleteRailwaySchematicAnalysisObject( [In] string taskGuid64, [In] string objectID )
		{
			string projektGuidInBase64 = "";

			List<KeyValuePair<string,string> > keyValues = null;

			if (!EnsureClientConnected())
				return -1;

			keyValues = new List<KeyValuePair<string, string> > ();
			// Fills keyValues with the task definition's properties; only this list is used
			// afterwards.
			this.TaskDefinitionProperties(0, taskGuid64, ref keyValues, 0);

			projektGuidInBase64 = "";
			foreach (KeyValuePair<string, string> keyValue in keyValues)
			{
				// ToUpper makes the match case-insensitive, so a key such as "SubModelGuid" is
				// found, and break keeps the first match.
				if (keyValue.Key.ToUpper() == "SUBMODELGUID")
				{
					// The stored value is re-encoded to the base64 form that
					// DeleteObjectFromProject decodes again.
					projektGuidInBase64 = EncodeBase64GUID(keyValue.Value);
					break;
				}
			}

			// An absent key, or a value that encodes to an empty string, ends the call with -8
			// before any delete command is sent.
			if (string.IsNullOrEmpty(projektGuidInBase64))
				return -8;

			return DeleteObjectFromProject(projektGuidInBase64,objectID);
		}

		/// <summary>
		/// Deletes one object by id from the project given as a base64 GUID and returns the
		/// service's code unchanged.
		/// </summary>
		public int DeleteObjectFromProject( [In] string projectGuid64, [In] string objectID )
		{
			if (!EnsureClientConnected())
				return -1;

			DeleteObjectFromProjectCommand command = new DeleteObjectFromProjectCommand();
			command.ProjectGUID = new Guid(DecodeBase64GUID(projectGuid64));
			command.ObjectId = objectID;

			Cyvovo.Novapoint.Service.Client.NovapointClient.Instance.ProcessCommand(command);

			return ((DeleteObjectFromProjectCommandResult)(command.Result)).ErrorCode;
		}

		/// <summary>
		/// Sends both alignment ids and the station, then writes the returned KM through out_KM.
		/// The pointer is left untouched when the method returns -1.
		/// </summary>
		unsafe public int GetKMFromStation( [In]int in_fromAlignmentId, [In]int in_toAlignmentId, [In]double in_station, [Out]double* out_KM )
		{
			if (!EnsureClientConnected())
				return -1;

			GetKMFromStationCommand command = new GetKMFromStationCommand();
			command.FromAlignmentID = in_fromAlignmentId;
			command.ToAlignmentID = in_toAlignmentId;
			command.Station = in_station;

			Cyvovo.Novapoint.Service.Client.NovapointClient.Instance.ProcessCommand(command);
			GetKMFromStationCommandResult result = command.Result;

			*out_KM = result.KM;

			return result.ErrorCode;
		}

		/// <summary>
		/// Mirror of GetKMFromStation with the same argument shape: it sends a KM value and writes
		/// the returned station through out_station.
		/// </summary>
		unsafe public int GetStationFromKM( [In]int in_fromAlignmentId, [In]int in_toAlignmentId, [In]double in_KM, [Out]double* out_station )
		{
			if (!EnsureClientConnected())
				return -1;

			GetStationFromKMCommand command = new GetStationFromKMCommand();
			command.FromAlignmentID = in_fromAlignmentId;
			command.ToAlignmentID = in_toAlignmentId;
			command.KM = in_KM;

			Cyvovo.Novapoint.Service.Client.NovapointClient.Instance.ProcessCommand(command);
			GetStationFromKMCommandResult result = command.Result;

			*out_station = result.Station;

			return result.ErrorCode;
		}

		/// <summary>
		/// ret starts at -1, so a missing connection falls through to the same -1 that the other
		/// methods return early.
		/// </summary>
		public int SetTaskDefinitionVersion( [In] string taskGuid64, [In] Version version )
		{
			int ret = -1;
			if (EnsureClientConnected())
			{
				SetTaskDefinitionVersionCommand command = new SetTaskDefinitionVersionCommand();
				// The task id goes through SelectActiveTaskGUID, whose result is parsed by the
				// Guid constructor.
				command.TaskGUID = new Guid( SelectActiveTaskGUID(taskGuid64) );
				command.TaskVersion = version;

				Cyvovo.Novapoint.Service.Client.NovapointClient.Instance.ProcessCommand( command );

				SetTaskDefinitionVersionCommandResult result = (SetTaskDefinitionVersionCommandResult)command.Result;
				ret = result.ErrorCode;
			}
			return ret;
		}

		/// <summary>
		/// The caller's list is replaced by the result's list whatever the code is, but it is left
		/// as given when there is no connection.
		/// </summary>
		public int GetTaskResultNetElementIDs( [In] string taskGUID, ref List<string> out_netElementIDs )
		{
			if ( !EnsureClientConnected() )
				return -1;

			GetTaskResultNetElementIdsCommand command = new GetTaskResultNetElementIdsCommand();
			command.TaskGUID = new Guid( SelectActiveTaskGUID(taskGUID) );

			Cyvovo.Novapoint.Service.Client.NovapointClient.Instance.ProcessCommand( command );
			GetTaskResultNetElementIdsCommandResult result = command.Result;

			out_netElementIDs = result.ObjectIdList;

			// Service code 1 becomes 0 and any other code becomes -2, so the caller never sees the
			// service's own failure code.
			return result.ErrorCode == 1 ? 0 : -2;
		}

		/// <summary>
		/// Writes the volume of the object through out_volume after a connected call and returns
		/// the service's code unchanged.
		/// </summary>
		unsafe public int GetVolume( [In]string objectId, [Out]double* out_volume )
		{
			if ( !EnsureClientConnected() )
				return -1;

			GetVolumeCommand command = new GetVolumeCommand();
			command.ObjectId = objectId;

			Cyvovo.Novapoint.Service.Client.NovapointClient.Instance.ProcessCommand( command );
			GetVolumeCommandResult result = command.Result;

			*out_volume = result.Volume;

			return result.ErrorCode;
		}

		/// <summary>
		/// Asks for quantities between the From and To values for the given feature types. The
		/// calculation method is fixed to NormalMethod here.
		/// </summary>
		public int GetQuantityOfCalculatedInterval( [In] string taskGUID, [In] double from, [In] double to, [In] List<int> featureTypeIds, out List<QuantityValueList> out_quantityValues )
		{
			if ( !EnsureClientConnected() )
			{
				out_quantityValues = null;
				return -1;
			}

			GetQuantityOfCalculatedIntervalCommand command = new GetQuantityOfCalculatedIntervalCommand();
			command.TaskGUID = new Guid( SelectActiveTaskGUID(taskGUID) );
			command.From = from;
			command.To = to;
			command.Method = QuantiyCalMethod.NormalMethod;
			command.FeaturetypeIds = featureTypeIds;

			Cyvovo.Novapoint.Service.Client.NovapointClient.Instance.ProcessCommand( command );

			GetQuantityOfCalculatedIntervalCommandResult result = command.Result;

			out_quantityValues = result.QuantityValues;

			return result.ErrorCode;
		}

		/// <summary>
		/// Uses the same command type as GetQuantityOfCalculatedInterval but fills Stations and
		/// ObjectIds instead of From, To and FeaturetypeIds. The bool is marshalled as a single
		/// byte.
		/// </summary>
		public int GetQuantityOfSelectingCalculatedStations( [In] string taskGUID, [In] List<double> stations, [In] List<string> objectIDs, [In, MarshalAs(UnmanagedType.U1)]bool sectionBaseMethod, out List<QuantityValueList> out_quantityValues )
		{
			if ( !EnsureClientConnected() )
			{
				out_quantityValues = null;
				return -1;
			}

			GetQuantityOfCalculatedIntervalCommand command = new GetQuantityOfCalculatedIntervalCommand();
			command.TaskGUID = new Guid( SelectActiveTaskGUID(taskGUID) );
			command.Stations = stations;
			// Example: sectionBaseMethod true sends SectionBaseMethod and false sends
			// NormalMethod.
			if ( sectionBaseMethod )
				command.Method = QuantiyCalMethod.SectionBaseMethod;
			else
				command.Method = QuantiyCalMethod.NormalMethod;
			command.ObjectIds = objectIDs;

			Cyvovo.Novapoint.Service.Client.NovapointClient.Instance.ProcessCommand( command );

			GetQuantityOfCalculatedIntervalCommandResult result = command.Result;

			out_quantityValues = result.QuantityValues;

			return result.ErrorCode;
		}

		/// <summary>
		/// Sends the elevation range and interval for one object and hands back the result's nested
		/// point lists as they are.
		/// </summary>
		public int GetContourLines( [In]string objectId, [In]double startElevation, [In]double endElevation, [In]double interval, out List<List<Service.Point>> out_contourLines )
		{
			if ( !EnsureClientConnected() )
			{
				out_contourLines = null;
				return -1;
			}

			GetContourLinesCommand command = new GetContourLinesCommand();
			command.ObjectId = objectId;
			command.StartElevation = startElevation;
			command.EndElevation = endElevation;
			command.Interval = interval;

			Cyvovo.Novapoint.Service.Client.NovapointClient.Instance.ProcessCommand( command );

			GetContourLinesCommandResult result = command.Result;

			out_contourLines = result.ContourLines;

			return result.ErrorCode;
		}

		/// <summary>
		/// Full implementation behind the two shorter CreateNonReferencedAlignment overloads. It
		/// returns the service's ErrorCode unchanged, unlike CreateReferencedAlignment, which maps
		/// 1 to 0.
		/// </summary>
		public int CreateNonReferencedAlignment( string taskGuid64, string taskName, List<KeyValuePair<string,string> > attributes, List<HorizontalAlignmentElement> horizontal, List<VerticalAlignmentElement> vertical, List<VerticalAlignmentPIElement> verticalPI, ref string out_objectID, ref string out_alignmentTaskGuid64, int updateMode, string taskParentGuid64 )
		{
			if ( !EnsureClientConnected() )
				return -1;

			CreateNonReferencedAlignmentCommand command = new CreateNonReferencedAlignmentCommand();
			// The parent GUID is parsed and then printed again, so the command receives
			// Guid.ToString()'s hyphenated lower-case form.
			command.TaskDefinitionParent = new Guid( SelectActiveTaskGUID(taskParentGuid64) ).ToString();
			command.TaskGUID = new Guid( SelectActiveTaskGUID(taskGuid64) );
			command.TaskName = taskName;
			command.Horizontal = horizontal;
			// The PI branch runs second, so when both lists are given the PI profile is sent and
			// UseVerticalPI ends true. When both are null, UseVerticalPI keeps the command's
			// default.
			if ( null != vertical )
			{
				command.Vertical = vertical;
				command.UseVerticalPI = false;
			}
			if ( null != verticalPI )
			{
				command.VerticalPI = verticalPI;
				command.UseVerticalPI = true;
			}
			command.UpdateMode = updateMode;
			command.Attributes = attributes;

			Cyvovo.Novapoint.Service.Client.NovapointClient.Instance.ProcessCommand( command );

			CreateNonReferencedAlignmentCommandResult result = command.Result;

			out_objectID = result.ObjectId;
			Guid alignmentTaskGUID = result.AlignmentTaskGUID;
			// The new alignment task's GUID is upper-cased before EncodeBase64GUID turns it back
			// into the base64 form the caller uses.
			out_alignmentTaskGuid64 = EncodeBase64GUID( alignmentTaskGUID.ToString().ToUpper() );

			return result.ErrorCode;
		}

		/// <summary>
		/// Sends a PI-based vertical profile: the element list is null, so only the PI branch runs
		/// and UseVerticalPI is true.
		/// </summary>
		public int CreateNonReferencedAlignment( string taskGuid64, string taskName, List<KeyValuePair<string, string> > attributes, List<HorizontalAlignmentElement> horizontal, List<VerticalAlignmentPIElement> vertical, ref string out_objectID, ref string out_alignmentTaskGuid64, int updateMode, string taskParentGuid64 )
		{
			return CreateNonReferencedAlignment(taskGuid64, taskName, attributes, horizontal, (List<VerticalAlignmentElement>)null, vertical, ref out_objectID, ref out_alignmentTaskGuid64, updateMode, taskParentGuid64);
		}

		/// <summary>
		/// Sends an element-based vertical profile: the PI list is null, so UseVerticalPI is false.
		/// </summary>
		public int CreateNonReferencedAlignment( string taskGuid64, string taskName, List<KeyValuePair<string, string> > attributes, List<HorizontalAlignmentElement> horizontal, List<VerticalAlignmentElement> vertical, ref string out_objectID, ref string out_alignmentTaskGuid64, int updateMode, string taskParentGuid64 )
		{
			return CreateNonReferencedAlignment(taskGuid64, taskName, attributes, horizontal, vertical, (List<VerticalAlignmentPIElement>)null, ref out_objectID, ref out_alignmentTaskGuid64, updateMode, taskParentGuid64);
		}

		/// <summary>
		/// Creates an alignment under the parent task, so no task GUID of its own is passed, and
		/// also sends alignmentType. Vertical lists follow the same rule as
		/// CreateNonReferencedAlignment.
		/// </summary>
		public int CreateReferencedAlignment( string taskName, List<HorizontalAlignmentElement> horizontal, List<VerticalAlignmentElement> vertical, List<VerticalAlignmentPIElement> verticalPI, ref string out_objectID, ref string out_alignmentTaskGuid64, int alignmentType, int updateMode, string taskParentGuid64 )
		{
			if ( !EnsureClientConnected() )
				return -1;

			CreateReferencedAlignmentCommand command = new CreateReferencedAlignmentCommand();
			command.TaskDefinitionParent = new Guid( SelectActiveTaskGUID(taskParentGuid64) ).ToString();
			command.TaskName = taskName;
			command.Horizontal = horizontal;
			if ( null != vertical )
			{
				command.Vertical = vertical;
				command.UseVerticalPI = false;
			}
			if ( null != verticalPI )
			{
				command.VerticalPI = verticalPI;
				command.UseVerticalPI = true;
			}
			command.UpdateMode = updateMode;
			command.AlignmentType = alignmentType;

			Cyvovo.Novapoint.Service.Client.NovapointClient.Instance.ProcessCommand( command );

			CreateReferencedAlignmentCommandResult result = command.Result;

			out_objectID = result.ObjectId;
			Guid alignmentTaskGUID = result.AlignmentTaskGUID;
			out_alignmentTaskGuid64 = EncodeBase64GUID( alignmentTaskGUID.ToString().ToUpper() );

			int err = result.ErrorCode;

			// Example: a service code of 1 returns 0, a code of 0 also returns 0, and a code of 5
			// returns 5.
			return 1 == result.ErrorCode ? 0 : err;
		}

		/// <summary>
		/// PI-profile variant that passes null for the element list.
		/// </summary>
		public int CreateReferencedAlignment( string taskName, List<HorizontalAlignmentElement> horizontal, List<VerticalAlignmentPIElement> vertical, ref string out_objectID, ref string out_alignmentTaskGuid64, int alignmentType, int updateMode, string taskParentGuid64 )
		{
			return CreateReferencedAlignment(taskName, horizontal, (List<VerticalAlignmentElement>)null, vertical, ref out_objectID, ref out_alignmentTaskGuid64, alignmentType, updateMode, taskParentGuid64);
		}

		/// <summary>
		/// Element-profile variant that passes null for the PI list.
		/// </summary>
		public int CreateReferencedAlignment( string taskName, List<HorizontalAlignmentElement> horizontal, List<VerticalAlignmentElement> vertical, ref string out_objectID, ref string out_alignmentTaskGuid64, int alignmentType, int updateMode, string taskParentGuid64 )
		{
			return CreateReferencedAlignment(taskName, horizontal, vertical, (List<VerticalAlignmentPIElement>)null, ref out_objectID, ref out_alignmentTaskGuid64, alignmentType, updateMode, taskParentGuid64);
		}

		/// <summary>
		/// Updates the alignment task named by taskGuid64 with the same field rules as creation and
		/// maps code 1 to 0.
		/// </summary>
		public int UpdateReferencedAlignment( string taskGuid64, string taskName, List<HorizontalAlignmentElement> horizontal, List<VerticalAlignmentElement> vertical, List<VerticalAlignmentPIElement> verticalPI, int alignmentType, int updateMode )
		{
			if ( !EnsureClientConnected() )
				return -1;

			UpdateReferencedAlignmentCommand command = new UpdateReferencedAlignmentCommand();
			command.AlignmentTaskGUID = new Guid( SelectActiveTaskGUID(taskGuid64) );
			command.TaskName = taskName;
			command.Horizontal = horizontal;
			if ( null != vertical )
			{
				command.Vertical = vertical;
				command.UseVerticalPI = false;
			}
			if ( null != verticalPI )
			{
				command.VerticalPI = verticalPI;
				command.UseVerticalPI = true;
			}
			command.UpdateMode = updateMode;
			command.AlignmentType = alignmentType;

			Cyvovo.Novapoint.Service.Client.NovapointClient.Instance.ProcessCommand( command );

			UpdateReferencedAlignmentCommandResult result = command.Result;

			int err = result.ErrorCode;

			return 1 == result.ErrorCode ? 0 : err;
		}

		/// <summary>
		/// PI-profile variant of UpdateReferencedAlignment.
		/// </summary>
		public int UpdateReferencedAlignment( string taskGuid64, string taskName, List<HorizontalAlignmentElement> horizontal, List<VerticalAlignmentPIElement> vertical, int alignmentType, int updateMode )
		{
			return UpdateReferencedAlignment(taskGuid64, taskName, horizontal, (List<VerticalAlignmentElement>)null, vertical, alignmentType, updateMode);
		}

		/// <summary>
		/// Element-profile variant of UpdateReferencedAlignment.
		/// </summary>
		public int UpdateReferencedAlignment( string taskGuid64, string taskName, List<HorizontalAlignmentElement> horizontal, List<VerticalAlignmentElement> vertical, int alignmentType, int updateMode )
		{
			return UpdateReferencedAlignment(taskGuid64, taskName, horizontal, vertical, (List<VerticalAlignmentPIElement>)null, alignmentType, updateMode);
		}

		/// <summary>
		/// Overwrites every ref parameter with the result's values after a connected call, even
		/// when the code is a failure. Without a connection the parameters stay as the caller
		/// passed them.
		/// </summary>
		public int GetAlignmentCompleteInfo( string taskGuid64, 
            ref string name, ref string objectId, ref int refLinkId, ref List<HorizontalAlignmentElement> horizontal, 
            ref List<VerticalAlignmentElement> vertical, ref List<VerticalAlignmentPIElement> verticalPI, ref int alignmentType )
		{
			if ( !EnsureClientConnected() )
				return -1;

			GetAlignmentCompleteInfoCommand command = new GetAlignmentCompleteInfoCommand();
			command.TaskGUID = new Guid( SelectActiveTaskGUID(taskGuid64) );

			Cyvovo.Novapoint.Service.Client.NovapointClient.Instance.ProcessCommand( command );

			GetAlignmentCompleteInfoCommandResult result = command.Result;

			name = result.Name;
			objectId = result.ObjectId;
			refLinkId = result.RefLinkId;
			horizontal = result.Horizontal;
			vertical = result.Vertical;
			verticalPI = result.VerticalPI;
			alignmentType = result.AlignmentType;
			int err = result.ErrorCode;

			// Code 1 is reported as 0 and other codes pass through.
			return 1 == result.ErrorCode ? 0 : err;
		}

		/// <summary>
		/// Sends only the task GUID and returns the service's code unchanged.
		/// </summary>
		public int UpgradeAlignmentTask( string taskGuid64 )
		{
			if ( !EnsureClientConnected() )
				return -1;

			UpgradeAlignmentTaskCommand command = new UpgradeAlignmentTaskCommand();
			command.TaskGUID = new Guid( SelectActiveTaskGUID(taskGuid64) );

			Cyvovo.Novapoint.Service.Client.NovapointClient.Instance.ProcessCommand( command );

			return ((UpgradeAlignmentTaskCommandResult)(command.Result)).ErrorCode;
		}

		/// <summary>
		/// Sends the objects to convert and replaces convertedObjects with the result's list.
		/// Without a connection the list is left as given.
		/// </summary>
		public int SimulateObjectsConversion(string taskGuid64, List<ObjectToConvert> objectsToConvert, ref List<ObjectConverted> convertedObjects)
		{
			if (!EnsureClientConnected())
				return -1;

			SimulateObjectsConversionCommand command = new SimulateObjectsConversionCommand();
			command.TaskGUID = new Guid(SelectActiveTaskGUID(taskGuid64));
			command.ObjectsToConvert = objectsToConvert;

			Cyvovo.Novapoint.Service.Client.NovapointClient.Instance.ProcessCommand(command);

			SimulateObjectsConversionCommandResult result = command.Result;

			convertedObjects = result.ObjectsConverted;

			return result.ErrorCode;
		}
		
		/// <summary>
		/// Adds the created feature ids to the caller's list instead of replacing it, so objectids
		/// must be non-null and any ids already in it are kept.
		/// </summary>
		public int CreateFeaturesWithMultipleGeometries(string taskGuid64, NDAPI_CompositeGeometryWithAttributes geometries, List<string> objectids)
		{
			if (!EnsureClientConnected())
				return -1;

			CreateFeaturesWithMultipleGeometriesCommand createSurfacesCommand = new CreateFeaturesWithMultipleGeometriesCommand();
			createSurfacesCommand.TaskGUID = new Guid(SelectActiveTaskGUID(taskGuid64));
			createSurfacesCommand.Geometries = geometries;

			Cyvovo.Novapoint.Service.Client.NovapointClient.Instance.ProcessCommand(createSurfacesCommand);

			CreateFeaturesWithMultipleGeometriesCommandResult result = createSurfacesCommand.Result;

			objectids.AddRange(result.CreatedFeatures);

			return result.ErrorCode;
		}

		/// <summary>
		/// The mode decides what is sent and what comes back. Mode 0 sends only the GUID and
		/// returns both geometries and ids. Mode 1 sends geometries and returns ids, and mode 2
		/// sends geometries and ids and returns ids. Any other mode sends only the mode and the
		/// GUID and writes nothing back.
		/// </summary>
		public int FeaturesWithMultipleGeometries( int mode, string taskGuid64,  ref NDAPI_CompositeGeometryWithAttributes in_out_geometries, ref List<string> in_out_objectIds )
		{
			if (!EnsureClientConnected())
				return -1;
			
			FeaturesWithMultipleGeometriesCommand queryFeaturesCommand = new FeaturesWithMultipleGeometriesCommand();
			queryFeaturesCommand.Mode = mode;
			queryFeaturesCommand.TaskGUID = new Guid(SelectActiveTaskGUID(taskGuid64));
			if ( 1 == mode || 2 == mode )
			{
				queryFeaturesCommand.Geometries = in_out_geometries;
				if ( 2 == mode )
				  queryFeaturesCommand.ObjectIds = in_out_objectIds;
			}
			
			Cyvovo.Novapoint.Service.Client.NovapointClient.Instance.ProcessCommand(queryFeaturesCommand);

			FeaturesWithMultipleGeometriesCommandResult result = queryFeaturesCommand.Result;

			// For modes 1 and 2 only the ids are replaced, so the caller's geometries stay as they
			// were passed in.
			if ( 1 == mode || 2 == mode )
				in_out_objectIds = result.ObjectIds;
			else if ( 0 == mode )
			{
				in_out_geometries = result.Geometries;
				in_out_objectIds = result.ObjectIds;
			}

			return result.ErrorCode;
		}
	}
}
