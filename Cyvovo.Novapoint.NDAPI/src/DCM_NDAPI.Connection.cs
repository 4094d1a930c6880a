using System;
using System.Collections.Generic;
using Cyvovo.Novapoint.Service;
using Cyvovo.Novapoint.Service.Client;
using Cyvovo.Novapoint.Service.Commands;

namespace Cyvovo.Novapoint.NDAPI
{
	/// @brief Class for accessing Novapoint CORE (TDC+) task data from other applications like Python, for instance.
	/// 
	/// Class for accessing Novapoint CORE (TDC+) task data from other applications like external Python applications.
	/// The class DCM_NDAPI is a singleton class. The only instance can be accessed using the
	/// [Instance][] getter. The singleton instance will connect to Novapoint CORE, if possible, on
	/// the first [Instance][] call. After that a Novapoint Task needs to be activated via
	/// [GetActivatedTask][], [GetTaskAtIndex][], [GetTaskForName][], [GetTaskForGUID][], or
	/// [ActivateTask][] to extract Design model data.
	/// 
	/// For the specific next steps, please follow the documentation in @ref ndapi overview.
	public partial class DCM_NDAPI
	{
		/// <summary>
		/// Static, so every caller in the process shares the one slot. It starts null until
		/// something assigns it.
		/// </summary>
		protected static DCM_NDAPI m_instance = null;
		/// @brief Constructor accessed only from GetInstance() singleton getter.
		/// 
		/// Constructor accessed only from GetInstance() singleton getter. This constructor
		/// sets the local network port 8080 and sets all the singleton
		/// class members to default values.
		internal unsafe DCM_NDAPI()
		{
			// The field defaults mean the first error-code connection check runs the version
			// comparison, and until that comparison passes the version counts as unverified.
			m_checkVersions = true;
			m_versionOK = false;
			m_Data = new List<double>();
			m_VerData = new List<double>();
			m_activeTaskGUID = "";
			m_ObjectName = null;
			m_Port = 8080;
			m_useNDAPI = true;
			// With m_useNDAPI true but this flag false, the error-code connection check fails with
			// ERROR_COMMUNICATION instead of attempting a connection.
			m_NDAPIActivated = false;
			m_checkVersions = true;
			m_versionOK = false;
			m_netLoader = new NetLoader();
			// The thresholds and default length start at -1. Any other value must come from
			// ReadWindowsRegistry or a later assignment.
			m_compareLengthThreshold = -1;
			m_compareCoordinateThreshold = -1;
			m_compareHeightThreshold = -1;
			m_compareDefaultLength = -1;
			// Runs after every default above, so any field it assigns overrides the value set
			// here.
			ReadWindowsRegistry();
		}
		/// @brief Encodes a GUID string to a Base64 string given as C# String.
		/// 
		/// Encodes a GUID string to a Base64 string given as C# String. E.g. used for task GUIDs
		/// returned by task extraction routines to access Task components.
		/// 
		/// @param GUID
		/// C# [String][] of a GUID "{...}".
		/// 
		/// @return
		/// Base64 encoded [String][] of the GUID, or of the empty GUID if none is given.
		public static string EncodeBase64GUID(String GUID)
		{
			// Both branches below overwrite this value, so this initial Guid is never returned.
			Guid gd = new Guid();
			if (String.IsNullOrEmpty(GUID))
			{
				// A null or empty input uses Guid.Empty instead of throwing, so the method always
				// returns a string for these inputs.
				gd = Guid.Empty;
			}
			else
			{
				// The Guid constructor accepts text with or without braces and throws
				// FormatException for text it cannot parse. That exception reaches the caller.
				Guid conv = new Guid(GUID);
				gd = conv;
			}
			// ToByteArray yields 16 bytes, with the first three groups in little-endian order, so
			// the Base64 text is always 24 characters long ending in two padding characters.
			return Convert.ToBase64String(gd.ToByteArray());
		}
		/// <summary>
		/// Maps a task category to the tag string used for it. The tags are not derived from the
		/// enum names, for example TASKCATEGORY_GROUNDSURFACE becomes "SurfaceTool". Any category
		/// without a case, including unlisted ones, returns an empty string.
		/// </summary>
		internal string GetTaskTag(TaskCategories category)
		{
			switch (category)
			{
				case TaskCategories.TASKCATEGORY_ALIGNMENT:
					return "AlignmentDesign";
				case TaskCategories.TASKCATEGORY_ROAD:
					return "RoadDesign";
				case TaskCategories.TASKCATEGORY_WATERSEWER:
					return "WaterSewerDesign";
				case TaskCategories.TASKCATEGORY_AREAPLAN:
					return "AreaPlanning";
				case TaskCategories.TASKCATEGORY_SLOPESURFACE:
					return "SlopeSurfaceDesign";
				case TaskCategories.TASKCATEGORY_GEOMETRYCLEANUP:
					return "GeometryCleanup";
				case TaskCategories.TASKCATEGORY_POLYGONOVERLAY:
					return "PolygonOverlay";
				case TaskCategories.TASKCATEGORY_BRIDGEDESIGN:
					return "BridgeDesign";
				case TaskCategories.TASKCATEGORY_COUNTOURLINEDESIGN:
					return "CountourlineDesign";
				case TaskCategories.TASKCATEGORY_CROSSSECTIONREPORTDESIGN:
					return "CrosssectionReportDesign";
				case TaskCategories.TASKCATEGORY_GRIDSURFACEPATCHDESIGN:
					return "GridSurfacePatchDesign";
				case TaskCategories.TASKCATEGORY_GRIDSURFACEDESIGN:
					return "GridSurfaceDesign";
				case TaskCategories.TASKCATEGORY_HOUSEDESIGN:
					return "HouseDesign";
				case TaskCategories.TASKCATEGORY_IMPORTERDESIGN:
					return "ImportProcessTask";
				case TaskCategories.TASKCATEGORY_TERRAINDESIGN:
					return "TerrainDefinitionDesign";
				case TaskCategories.TASKCATEGORY_LONGITUDALPROFILREPORTDESIGN:
					return "LongitudalProfilReportDesign";
				case TaskCategories.TASKCATEGORY_PLANPRESENTERDESIGN:
					return "PLAN_PRESENTATION";
				case TaskCategories.TASKCATEGORY_QUALITYANALYSISDESIGN:
					return "QualityAnalysisDesign";
				case TaskCategories.TASKCATEGORY_QUERYDESIGN:
					return "QueryDesign";
				case TaskCategories.TASKCATEGORY_RAILWAYDESIGN:
					return "RailwayDesign";
				case TaskCategories.TASKCATEGORY_SECTIONPRESENTERDESIGN:
					return "SectionPresenterDesign";
				case TaskCategories.TASKCATEGORY_SERVERCONNECTORDESIGN:
					return "ServerConnectorDesign";
				case TaskCategories.TASKCATEGORY_SURFACEMERGERDESIGN:
					return "SurfaceMergerDesign";
				case TaskCategories.TASKCATEGORY_3DPRESENTERDESIGN:
					return "3D_PRESENTATION";
				case TaskCategories.TASKCATEGORY_TUNNELDESIGN:
					return "TunnelDesign";
				case TaskCategories.TASKCATEGORY_VOLUMEANALYSISDESIGN:
					return "VolumeAnalysisDesign";
				case TaskCategories.TASKCATEGORY_WATERSHEDDESIGN:
					return "WatershedDesign";
				case TaskCategories.TASKCATEGORY_TRENCH:
					return "TrenchDesign";
				case TaskCategories.TASKCATEGORY_LANDUSEPLANNING:
					return "LandUsePlanning";
				case TaskCategories.TASKCATEGORY_LONGSECTION:
					return "LONG_SECTION_PRESENTATION";
				case TaskCategories.TASKCATEGORY_CROSSSECTION:
					return "CROSS_SECTION_PRESENTATION";
				case TaskCategories.TASKCATEGORY_LANDSCAPE:
					return "LandScape";
				case TaskCategories.TASKCATEGORY_GROUNDSURFACE:
					return "SurfaceTool";
				case TaskCategories.TASKCATEGORY_SUBSURFACELAYERS:
					return "SubSurface";
				case TaskCategories.TASKCATEGORY_ROADMARKING:
					return "RoadMarking";
				case TaskCategories.TASKCATEGORY_TUNNEL_SCANNERDATASET:
					return "TunnelScannerData";
				case TaskCategories.TASKCATEGORY_TUNNEL_GEOLOGYANDROCKSUPPORT:
					return "TunnelGeologyAndRockSupport";
				case TaskCategories.TASKCATEGORY_TUNNEL_LOGBOOK:
					return "TunnelShiftLog";
				case TaskCategories.TASKCATEGORY_DISTRICTHEATINGDESIGN:
					return "DistrictHeatingDesign";
				case TaskCategories.TASKCATEGORY_CIVIL3D_CONNECTOR:
					return "Civil3DConnector";
				case TaskCategories.TASKCATEGORY_GEOSUITE_INTERPRETEDPOINT:
					return "GeoSuiteInterpretedPoint";
				case TaskCategories.TASKCATEGORY_AIRPORTMARKING:
					return "AirportMarking";
				case TaskCategories.TASKCATEGORY_GEOSUITEFEATURECONTAINER:
					return "GeoSuiteFeatureContainer";
				case TaskCategories.TASKCATEGORY_INFRATOP:
					return "InfraTop";
				case TaskCategories.TASKCATEGORY_NOISE_CALCULATION:
					return "Noise";
				case TaskCategories.TASKCATEGORY_TERRAIN_SHAPING:
					return "TerrainShaping";
				case TaskCategories.TASKCATEGORY_GEOSUITE_GOM:
					return "GeoSuiteGOM";
				case TaskCategories.TASKCATEGORY_GEOSUITE_MATERIALPARAMETER:
					return "GeoSuiteMaterialParameterData";
				case TaskCategories.TASKCATEGORY_HEATMAP_PRESENTATION:
					return "HEATMAP_PRESENTATION";
				case TaskCategories.TASKCATEGORY_SCHEMATICS:
					return "Schematics";
				case TaskCategories.TASKCATEGORY_GEOSUITE_LIMECEMENT:
					return "GeoSuiteLimeCement";
				case TaskCategories.TASKCATEGORY_GEOSUITE_LIMECEMENTGRID:
					return "GeoSuiteLimeCementGrid";
				case TaskCategories.TASKCATEGORY_WATERWAY:
					return "WaterwayDesign";
				case TaskCategories.TASKCATEGORY_GEOSUITE_ASSUMEDBEDROCK:
					return "GeoSuiteAssumedBedrock";
				case TaskCategories.TASKCATEGORY_GEOSUITE_PRESENTATIONVIEW:
					return "GeoSuitePresentationView";
				case TaskCategories.TASKCATEGORY_INTERSECTIONDESIGN:
					return "IntersectionDesign";
				case TaskCategories.TASKCATEGORY_GEOSUITESOILPROFILE:
					return "GeoSuiteSoilProfile";
				case TaskCategories.TASKCATEGORY_ROADSIGN:
					return "RoadSign";
				case TaskCategories.TASKCATEGORY_GENERAL_DESIGN:
					return "GeneralDesign";
				case TaskCategories.TASKCATEGORY_COLLECTION:
					return "Collection";
				case TaskCategories.TASKCATEGORY_CLASSIFICATION:
					return "FieldCode";
				case TaskCategories.TASKCATEGORY_CLASSIFICATION_SET:
					return "FieldCodeSet";
				default:
					return "";
			}
		}
		/// <summary>
		/// Inverse of GetTaskTag. Every tag GetTaskTag returns maps back to the category it came
		/// from. Comparison is exact and case-sensitive, so "roaddesign" falls through to
		/// TASKCATEGORY_UNDEFINED, as do null and unknown tags.
		/// </summary>
		internal TaskCategories GetTaskCategoryFromTag(string tag)
		{
			if (tag == "AlignmentDesign")
				return TaskCategories.TASKCATEGORY_ALIGNMENT;
			if (tag == "RoadDesign")
				return TaskCategories.TASKCATEGORY_ROAD;
			if (tag == "WaterSewerDesign")
				return TaskCategories.TASKCATEGORY_WATERSEWER;
			if (tag == "AreaPlanning")
				return TaskCategories.TASKCATEGORY_AREAPLAN;
			if (tag == "SlopeSurfaceDesign")
				return TaskCategories.TASKCATEGORY_SLOPESURFACE;
			if (tag == "GeometryCleanup")
				return TaskCategories.TASKCATEGORY_GEOMETRYCLEANUP;
			if (tag == "PolygonOverlay")
				return TaskCategories.TASKCATEGORY_POLYGONOVERLAY;
			if (tag == "BridgeDesign")
				return TaskCategories.TASKCATEGORY_BRIDGEDESIGN;
			if (tag == "CountourlineDesign")
				return TaskCategories.TASKCATEGORY_COUNTOURLINEDESIGN;
			if (tag == "CrosssectionReportDesign")
				return TaskCategories.TASKCATEGORY_CROSSSECTIONREPORTDESIGN;
			if (tag == "GridSurfacePatchDesign")
				return TaskCategories.TASKCATEGORY_GRIDSURFACEPATCHDESIGN;
			if (tag == "GridSurfaceDesign")
				return TaskCategories.TASKCATEGORY_GRIDSURFACEDESIGN;
			if (tag == "HouseDesign")
				return TaskCategories.TASKCATEGORY_HOUSEDESIGN;
			if (tag == "ImportProcessTask")
				return TaskCategories.TASKCATEGORY_IMPORTERDESIGN;
			if (tag == "TerrainDefinitionDesign")
				return TaskCategories.TASKCATEGORY_TERRAINDESIGN;
			if (tag == "LongitudalProfilReportDesign")
				return TaskCategories.TASKCATEGORY_LONGITUDALPROFILREPORTDESIGN;
			if (tag == "PLAN_PRESENTATION")
				return TaskCategories.TASKCATEGORY_PLANPRESENTERDESIGN;
			if (tag == "QualityAnalysisDesign")
				return TaskCategories.TASKCATEGORY_QUALITYANALYSISDESIGN;
			if (tag == "QueryDesign")
				return TaskCategories.TASKCATEGORY_QUERYDESIGN;
			if (tag == "RailwayDesign")
				return TaskCategories.TASKCATEGORY_RAILWAYDESIGN;
			if (tag == "SectionPresenterDesign")
				return TaskCategories.TASKCATEGORY_SECTIONPRESENTERDESIGN;
			if (tag == "ServerConnectorDesign")
				return TaskCategories.TASKCATEGORY_SERVERCONNECTORDESIGN;
			if (tag == "SurfaceMergerDesign")
				return TaskCategories.TASKCATEGORY_SURFACEMERGERDESIGN;
			if (tag == "3D_PRESENTATION")
				return TaskCategories.TASKCATEGORY_3DPRESENTERDESIGN;
			if (tag == "TunnelDesign")
				return TaskCategories.TASKCATEGORY_TUNNELDESIGN;
			if (tag == "VolumeAnalysisDesign")
				return TaskCategories.TASKCATEGORY_VOLUMEANALYSISDESIGN;
			if (tag == "WatershedDesign")
				return TaskCategories.TASKCATEGORY_WATERSHEDDESIGN;
			if (tag == "TrenchDesign")
				return TaskCategories.TASKCATEGORY_TRENCH;
			if (tag == "LandUsePlanning")
				return TaskCategories.TASKCATEGORY_LANDUSEPLANNING;
			if (tag == "LONG_SECTION_PRESENTATION")
				return TaskCategories.TASKCATEGORY_LONGSECTION;
			if (tag == "CROSS_SECTION_PRESENTATION")
				return TaskCategories.TASKCATEGORY_CROSSSECTION;
			if (tag == "LandScape")
				return TaskCategories.TASKCATEGORY_LANDSCAPE;
			if (tag == "SurfaceTool")
				return TaskCategories.TASKCATEGORY_GROUNDSURFACE;
			if (tag == "SubSurface")
				return TaskCategories.TASKCATEGORY_SUBSURFACELAYERS;
			if (tag == "RoadMarking")
				return TaskCategories.TASKCATEGORY_ROADMARKING;
			if (tag == "TunnelScannerData")
				return TaskCategories.TASKCATEGORY_TUNNEL_SCANNERDATASET;
			if (tag == "TunnelGeologyAndRockSupport")
				return TaskCategories.TASKCATEGORY_TUNNEL_GEOLOGYANDROCKSUPPORT;
			if (tag == "TunnelShiftLog")
				return TaskCategories.TASKCATEGORY_TUNNEL_LOGBOOK;
			if (tag == "DistrictHeatingDesign")
				return TaskCategories.TASKCATEGORY_DISTRICTHEATINGDESIGN;
			if (tag == "Civil3DConnector")
				return TaskCategories.TASKCATEGORY_CIVIL3D_CONNECTOR;
			if (tag == "GeoSuiteInterpretedPoint")
				return TaskCategories.TASKCATEGORY_GEOSUITE_INTERPRETEDPOINT;
			if (tag == "AirportMarking")
				return TaskCategories.TASKCATEGORY_AIRPORTMARKING;
			if (tag == "GeoSuiteFeatureContainer")
				return TaskCategories.TASKCATEGORY_GEOSUITEFEATURECONTAINER;
			if (tag == "InfraTop")
				return TaskCategories.TASKCATEGORY_INFRATOP;
			if (tag == "Noise")
				return TaskCategories.TASKCATEGORY_NOISE_CALCULATION;
			if (tag == "TerrainShaping")
				return TaskCategories.TASKCATEGORY_TERRAIN_SHAPING;
			if (tag == "GeoSuiteGOM")
				return TaskCategories.TASKCATEGORY_GEOSUITE_GOM;
			// Two spellings are accepted here, but GetTaskTag returns only the shorter one, so a
			// round trip always uses "GeoSuiteMaterialParameterData".
			if (tag == "GeoSuiteGeoSuiteMaterialParameterData" || tag == "GeoSuiteMaterialParameterData")
				return TaskCategories.TASKCATEGORY_GEOSUITE_MATERIALPARAMETER;
			if (tag == "HEATMAP_PRESENTATION")
				return TaskCategories.TASKCATEGORY_HEATMAP_PRESENTATION;
			if (tag == "Schematics")
				return TaskCategories.TASKCATEGORY_SCHEMATICS;
			if (tag == "GeoSuiteLimeCement")
				return TaskCategories.TASKCATEGORY_GEOSUITE_LIMECEMENT;
			if (tag == "GeoSuiteLimeCementGrid")
				return TaskCategories.TASKCATEGORY_GEOSUITE_LIMECEMENTGRID;
			if (tag == "WaterwayDesign")
				return TaskCategories.TASKCATEGORY_WATERWAY;
			if (tag == "GeoSuiteAssumedBedrock")
				return TaskCategories.TASKCATEGORY_GEOSUITE_ASSUMEDBEDROCK;
			if (tag == "GeoSuitePresentationView")
				return TaskCategories.TASKCATEGORY_GEOSUITE_PRESENTATIONVIEW;
			if (tag == "IntersectionDesign")
				return TaskCategories.TASKCATEGORY_INTERSECTIONDESIGN;
			if (tag == "GeoSuiteSoilProfile")
				return TaskCategories.TASKCATEGORY_GEOSUITESOILPROFILE;
			if (tag == "RoadSign")
				return TaskCategories.TASKCATEGORY_ROADSIGN;
			if (tag == "GeneralDesign")
				return TaskCategories.TASKCATEGORY_GENERAL_DESIGN;
			if (tag == "Collection")
				return TaskCategories.TASKCATEGORY_COLLECTION;
			if (tag == "FieldCodeSet")
				return TaskCategories.TASKCATEGORY_CLASSIFICATION_SET;
			// Any string that matched none of the checks, including "FieldCode" variants in
			// another letter case, yields TASKCATEGORY_UNDEFINED.
			return tag == "FieldCode" ? TaskCategories.TASKCATEGORY_CLASSIFICATION : TaskCategories.TASKCATEGORY_UNDEFINED;
		}
		/**
		 *	Check for the connection
		 */
		internal bool EnsureClientConnected(out int errorCode)
		{
			// Starts as ERROR_UNKNOWN and keeps that value whenever the version block is skipped.
			// A true return with an already verified version still reports ERROR_UNKNOWN, so
			// callers should test the bool first.
			errorCode = (int)ExtractionResult.ERROR_UNKNOWN;
			// With the feature switched off the method returns false without connecting, and the
			// error code stays ERROR_UNKNOWN.
			if (!m_useNDAPI)
				return false;
			if (!m_NDAPIActivated)
			{
				errorCode = (int)ExtractionResult.ERROR_COMMUNICATION;
				return false;
			}
			// Connect is called on every check, and the outcome is read only from IsConnected
			// afterwards.
			NovapointClient.Instance.Connect("127.0.0.1", m_Port);
			// Once m_versionOK is true, later calls skip the two version commands and pay only the
			// connection cost.
			if (NovapointClient.Instance.IsConnected && m_checkVersions && !m_versionOK)
			{
				// Set before the commands run. If a command throws, the catch below leaves SUCCESS
				// here and m_versionOK false, so the next call retries the check.
				errorCode = (int)ExtractionResult.SUCCESS;
				try
				{
					var versionCommand = new VersionNumberCommand();
					NovapointClient.Instance.ProcessCommand(versionCommand);

					// A main application major version of exactly 22 is rejected before the
					// component versions are queried.
					if (((VersionNumberCommandResult)versionCommand.Result).MainApplicationVersion.Major == 22)
					{
						errorCode = (int)ExtractionResult.ERROR_MAIN_APPLICATION_VERSION;
						return false;
					}

					var extractionCommand = new VersionNumberQuadriDllCommand();
					NovapointClient.Instance.ProcessCommand(extractionCommand);
					int result = extractionCommand.Result.ErrorCode;
					var versionCmdResult = extractionCommand.Result;
					var quadricVersion = versionCmdResult.QuadriDllVersion;
					var taskConnectorVersion = versionCmdResult.TaskConnectorVersion;
					var empty = new Version(0, 0, 0, 0);
					if (versionCmdResult.ErrorCode == (int)ExtractionResult.SUCCESS)
					{
						// The comparison runs only when both versions are non-zero with a positive
						// major. Otherwise no mismatch is reported and the flag below decides.
						if (!quadricVersion.Equals(empty) && !taskConnectorVersion.Equals(empty)  && quadricVersion.Major > 0 && taskConnectorVersion.Major > 0 )
						{
							// Any difference in major versions fails with ERROR_QUADRIC_VERSION.
							// For example, 4.x against 5.x fails in either direction.
							if (quadricVersion.Major > taskConnectorVersion.Major)
							{
								errorCode = (int)ExtractionResult.ERROR_QUADRIC_VERSION;
								return false;
							}
							else if (quadricVersion.Major < taskConnectorVersion.Major)
							{
								errorCode = (int)ExtractionResult.ERROR_QUADRIC_VERSION;
								return false;
							}
							else if (quadricVersion.Major == taskConnectorVersion.Major)
							{
								// With equal majors, only a task connector minor above the other
								// component's minor fails. For example, 5.1 against connector 5.2
								// fails, while 5.3 against 5.2 passes.
								if (taskConnectorVersion.Minor > quadricVersion.Minor)
								{
									errorCode = (int)ExtractionResult.ERROR_QUADRIC_MINORVERSION;
									return false;
								}
							}
						}
						// Reached only when none of the returns above fired. The flag is cached
						// from the command's own error code, so a passing check is not repeated.
						if (result != (int)ExtractionResult.ERROR_QUADRIC_VERSION && result != (int)ExtractionResult.ERROR_QUADRIC_MINORVERSION)
							m_versionOK = true;
						else
							m_versionOK = false;
					}
				}
				catch (Exception)
				{
					// no error
				}
			}
			return NovapointClient.Instance.IsConnected;
		}
		/**
		 *	Check for the connection
		 */
		internal bool EnsureClientConnected()
		{
			if (!m_useNDAPI)
				return false;
			if (!m_NDAPIActivated)
				return false;
			NovapointClient.Instance.Connect("127.0.0.1", m_Port);
			return NovapointClient.Instance.IsConnected;
		}
		/// <summary>
		/// A visitor returns true to allow descent into the children of the node it was given.
		/// </summary>
		internal delegate bool TaskTypeXVisitor<T>(TaskType taskType, TaskType parentTaskType, T visitorParam);
		/// <summary>
		/// Pre-order depth-first walk: each node is passed to the visitor before its children. Only
		/// FOLDER and DESIGN nodes have their ChildTaskTypes walked, and only when the visitor
		/// returned true for them. The return value is the visitor's answer for this node.
		/// </summary>
		internal bool VisitTaskType<T>(TaskType taskType, TaskType parentTaskType, TaskTypeXVisitor<T> visitor,
			 T visitorParam)
		{
			bool visitChildren = visitor(taskType, parentTaskType, visitorParam);
			if (visitChildren && (TaskType.TaskType_Type.FOLDER == taskType.Type ||
				 TaskType.TaskType_Type.DESIGN == taskType.Type))
			{
				for (var i = 0; i < taskType.ChildTaskTypes.Count; i++)
				{
					var childTaskType = taskType.ChildTaskTypes[i];
					// When a child's visit returns false, the index steps back, so the same
					// position is visited again on the next pass. The loop moves on only once a
					// visit there returns true or the list changes.
					if (!VisitTaskType(childTaskType, taskType, visitor, visitorParam))
						i--;
				}
			}
			return visitChildren;
		}
		/// <summary>
		/// Groups COLLECTION and DESIGN nodes by their Time in an ascending SortedList. Nodes with
		/// identical times share one list in visit order, so two designs with the same time give
		/// one key holding two entries.
		/// </summary>
		internal bool CollectTaskTypeTimeXVisitor(TaskType taskType, TaskType parentTaskType,
			 SortedList<DateTime, List<TaskType>> sortedTaskTypesByTime)
		{
			if (taskType.Type == TaskType.TaskType_Type.COLLECTION || taskType.Type == TaskType.TaskType_Type.DESIGN)
			{
				if (!sortedTaskTypesByTime.ContainsKey(taskType.Time))
					sortedTaskTypesByTime[taskType.Time] = new List<TaskType>();
				sortedTaskTypesByTime[taskType.Time].Add(taskType);
			}
			// Always true, so VisitTaskType descends through every FOLDER and DESIGN node and the
			// whole tree is collected.
			return true;
		}
		/// <summary>
		/// A non-empty external GUID takes priority over the stored active task GUID. Both are
		/// passed through DecodeBase64GUID, so each is expected in the Base64 form made by
		/// EncodeBase64GUID.
		/// </summary>
		internal string SelectActiveTaskGUID(string externalTaskGUID)
		{
			String taskGUID;
			if (!String.IsNullOrEmpty(externalTaskGUID))
				taskGUID = DecodeBase64GUID(externalTaskGUID);
			else
				taskGUID = DecodeBase64GUID(m_activeTaskGUID);
			return taskGUID;
		}

		/**
			Public ExecuteCommand, for use from C# I didn't implement python style command calls as the return value differes
			between each command.
		*/
		public Novapoint.Service.Commands.ICommandResult ExecuteCommand(Novapoint.Service.Commands.ICommand command)
		{
			// Returns null when the connection check fails, so callers must tell that case apart
			// from a command whose Result is null.
			if (!this.EnsureClientConnected())
				return null;

			Novapoint.Service.Client.NovapointClient.Instance.ProcessCommand(command);

			// The result is returned as the interface type; callers cast it to the concrete result
			// type of the command they sent.
			return command.Result;
		}

		/**
			\brief Preserving method. See Novapoint.Service.Commands.PreserveDesignShapeFeaturesCommand for detailed description.

			\param mode Denotes operation mode. @see PreserveDesignShaepFeaturesCommand.PreserveMode enum.
			\param objectIds string list of IDs of the objects for which to preserve features for. Preserving based on mode.
			*/
		public int PreserveDesignShapeFeatures(int mode, System.Collections.Generic.List<string> objectIds)
		{
			if (!EnsureClientConnected())
			{
				// -1 signals that no connection was made; otherwise the service's error code is
				// returned.
				return -1;
			}

			var command = new PreserveDesignShapeFeaturesCommand()
			{
				Mode = ((PreserveDesignShapeFeaturesCommand.PreserveMode)mode),
				ObjectIds = objectIds
			};

			Novapoint.Service.Client.NovapointClient.Instance.ProcessCommand(command);

			// The cast assumes ProcessCommand has filled Result with a
			// PreserveDesignShapeFeaturesCommandResult.
			return ((PreserveDesignShapeFeaturesCommandResult)command.Result).ErrorCode;
		}
	};
}

namespace msclr.interop
{
	/// <summary>
	/// Holds a single static flag, initialised to true, and has no other members.
	/// </summary>
	internal class context_node_base
	{
		static public bool _Needs_Context = true;
	};
}
