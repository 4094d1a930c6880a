using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cyvovo.Novapoint.Service.Client;
using Cyvovo.Novapoint.Service;
using Cyvovo.Novapoint.Service.Commands;
using Cyvovo.Novapoint.Service.Geometry;

namespace Cyvovo.Novapoint.NDAPI
{
  public partial class DCM_NDAPI
  {
    /// <summary>
    /// Both task strings pass through SelectActiveTaskGUID before Guid parsing. A string it returns
    /// that is not a valid GUID makes the Guid constructor throw instead of returning an error
    /// code.
    /// </summary>
    public int CreateGenericAttributesFromTask(string taskWithGenericAttributesGuid64, string taskWithResultObjectsGuid64)
    {
      // This overload of the connection check returns a fixed -1. The overloads with an out
      // parameter pass along the connection's own error code.
      if (!EnsureClientConnected())
      {
        return -1;
      }

      Cyvovo.Novapoint.Service.Commands.CreateGenericAttributesFromTaskCommand cmd = new Cyvovo.Novapoint.Service.Commands.CreateGenericAttributesFromTaskCommand();
      cmd.TaskWithGenericAttributesGuid = new System.Guid(SelectActiveTaskGUID(taskWithGenericAttributesGuid64));
      cmd.TaskWithResultObjectsGuid = new System.Guid(SelectActiveTaskGUID(taskWithResultObjectsGuid64));

      NovapointClient.Instance.ProcessCommand(cmd);

      // Only the service's error code is returned; the command yields no other data.
      return cmd.Result.ErrorCode;
    }

    /// <summary>
    /// Same pattern as CreateGenericAttributesFromTask: the phase task and the result task are
    /// resolved separately.
    /// </summary>
    public int SetPhaseOnResultingFeaturesFromTask(string taskWithPhaseGuid64, string taskWithResultObjectsGuid64)
    {
      if (!EnsureClientConnected())
      {
        return -1;
      }

      var cmd = new Cyvovo.Novapoint.Service.Commands.SetPhaseOnResultingFeaturesFromTaskCommand();
      cmd.TaskWithPhaseGuid = new Guid(SelectActiveTaskGUID(taskWithPhaseGuid64));
      cmd.TaskWithResultObjectsGuid = new Guid(SelectActiveTaskGUID(taskWithResultObjectsGuid64));

      NovapointClient.Instance.ProcessCommand(cmd);

      return cmd.Result.ErrorCode;
    }

    /// <summary>
    /// Function to register a Task template
    /// </summary>
    ///
    /// <param name="taskCategory">The category to register for.</param>
    /// <param name="configName">The name of the config (can be null or empty if no config should be used).</param>
    /// <param name="templateFolderName">Name of the template folder (shouldn't be null or empty).</param>
    /// <param name="templateSourceFolder">Path to the template source folder (shouldn't be null or empty).</param>
    ///
    /// <returns>
    /// Error code == 0:  Success
    /// Error code != 0:  Error. Consult NDAPIErrors.h
    /// </returns>
    public int RegisterTaskTemplate(TaskCategories taskCategory, string configName, string templateFolderName, string templateSourceFolder)
    {
      int errorCode = 0;

      if (!EnsureClientConnected(out errorCode))
      {
        return errorCode;
      }

      var registerTaskTemplateCommand = new RegisterTaskTemplateCommand();
      registerTaskTemplateCommand.TaskTypeTag = GetTaskTag(taskCategory);

      // Null or empty leaves Config unset, so no config is sent with the command.
      if ((configName != string.Empty) && (configName != null))
      {
        registerTaskTemplateCommand.Config = configName;
      }

      registerTaskTemplateCommand.TemplateFolderName = templateFolderName;
      registerTaskTemplateCommand.TemplateSourceFolder = templateSourceFolder;

      NovapointClient.Instance.ProcessCommand(registerTaskTemplateCommand);
      RegisterTaskTemplateCommandResult result = registerTaskTemplateCommand.Result;

      return result.ErrorCode;
    }

    /// <summary>
    /// Function to unregister a Task template
    /// </summary>
    ///
    /// <param name="taskCategory">The category to register for.</param>
    /// <param name="configName">The name of the config (can be null or empty if no config should be used).</param>
    /// <param name="templateFolderName">Name of the template folder (can't be null or empty).</param>
    ///
    /// <returns>
    /// Error code == 0:  Success
    /// Error code != 0:  Error. Consult NDAPIErrors.h
    /// </returns>
    public int UnregisterTaskTemplate(TaskCategories taskCategory, string configName, string templateFolderName)
    {
      int errorCode = 0;

      if (!EnsureClientConnected(out errorCode))
      {
        return errorCode;
      }

      var unregisterTaskTemplateCommand = new UnregisterTaskTemplateCommand();
      unregisterTaskTemplateCommand.TaskTypeTag = GetTaskTag(taskCategory);

      // Same null or empty rule as registration, so the register and unregister keys match.
      if ((configName != string.Empty) && (configName != null))
      {
        unregisterTaskTemplateCommand.Config = configName;
      }

      unregisterTaskTemplateCommand.TemplateFolderName = templateFolderName;

      NovapointClient.Instance.ProcessCommand(unregisterTaskTemplateCommand);
      UnregisterTaskTemplateCommandResult result = unregisterTaskTemplateCommand.Result;

      return result.ErrorCode;
    }

    /// <summary>
    /// Function to check if a Task template is registered
    /// </summary>
    ///
    /// <param name="taskCategory">The category to register for.</param>
    /// <param name="configName">The name of the config (can be null or empty if no config should be used).</param>
    /// <param name="templateFolderName">Name of the template folder (shouldn't be null or empty).</param>
    /// <param name="isRegistered">The template registration status.</param>
    ///
    /// <returns>
    /// Error code == 0:  Success
    /// Error code != 0:  Error. Consult NDAPIErrors.h
    /// </returns>
    public int IsTaskTemplateRegistered(TaskCategories taskCategory, string configName, string templateFolderName, out bool isRegistered)
    {
      int errorCode = 0;

      if (!EnsureClientConnected(out errorCode))
      {
        // Defined to false so the out value is not misleading when there is no connection.
        isRegistered = false;
        return errorCode;
      }

      var isTaskTemplateRegisteredCommand = new IsTaskTemplateRegisteredCommand();
      isTaskTemplateRegisteredCommand.TaskTypeTag = GetTaskTag(taskCategory);

      if ((configName != string.Empty) && (configName != null))
      {
        isTaskTemplateRegisteredCommand.Config = configName;
      }

      isTaskTemplateRegisteredCommand.TemplateFolderName = templateFolderName;

      NovapointClient.Instance.ProcessCommand(isTaskTemplateRegisteredCommand);
      IsTaskTemplateRegisteredCommandResult result = isTaskTemplateRegisteredCommand.Result;

      // Only meaningful when the returned error code is 0.
      isRegistered = result.IsRegistered;

      return result.ErrorCode;
    }

    /// <summary>
    /// This function returns a List of GetTaskSurfacesCommandResult.FeatureInfo
    /// </summary>
    ///
    /// <param name="taskGuid64">Task GUID.  Can be null to use active task in the default document</param>
    /// <param name="queryName">The name of the query</param>
    /// <param name="mode">The clipping mode</param>
    /// <param name="featureList">Result features with ids and guids are filled in.</param>
    ///
    /// <returns>
    /// Error code == 0:  success
    /// Error code != 0:  Error. Consult NDAPIErrors.h for further info
    /// </returns>
    public int GetTaskSurfaces(string taskGuid64, string queryName, GetTaskSurfacesCommand.ClippingMode mode, ref List<GetTaskSurfacesCommandResult.FeatureInfo> featureList)
    {
      if (!EnsureClientConnected())
      {
        return -1;
      }

      var cmd = new GetTaskSurfacesCommand();
      cmd.TaskGUID = new Guid(SelectActiveTaskGUID(taskGuid64));
      cmd.Mode = mode;
      cmd.QueryName = queryName;

      NovapointClient.Instance.ProcessCommand(cmd);
      GetTaskSurfacesCommandResult result = cmd.Result;

      // Assigned even when ErrorCode is nonzero, so the list may be null or partial on failure.
      featureList = result.FeatureInfoList;

      return result.ErrorCode;
    }

    /// <summary>
    /// Get documents assigned to the task
    /// </summary>
    ///
    /// <param name="taskGuid64">Task GUID.  Can be null to use active task in the default document</param>
    /// <param name="documents">A list of documents as key-value pairs(key name, URI value)</param>
    ///
    /// <returns>
    /// Error code == 0:  success
    /// Error code != 0:  an error. Consult NDAPIErrors.h to decode
    /// </returns>
    public int GetTaskDocuments(string taskGuid64, ref List<KeyValuePair<string, string>> documents)
    {
      if (!EnsureClientConnected())
      {
        return -1;
      }

      var cmd = new TaskExecutionPropertiesCommand();
      cmd.Mode = TaskExecutionPropertiesCommand.PropertiesMode.AssignedDocuments;
      cmd.TaskGUID = new Guid(SelectActiveTaskGUID(taskGuid64));
      cmd.UpdateMode = TaskExecutionPropertiesCommand.PropertyUpdateMode.Update;

      NovapointClient.Instance.ProcessCommand(cmd);
      TaskExecutionPropertiesCommandResult result = cmd.Result;
      if (result.ErrorCode != 0)
      {
        return result.ErrorCode;
      }
      // On error the caller's list is left untouched. It is only replaced on success.
      documents = result.Properties;
      return result.ErrorCode;
    }

    /// <summary>
    /// Command for getting the polyline representation of an alignment in the task maintained by Novapoint.
    /// </summary>
    ///
    /// <param name="option">CalcOption</param>
    /// <param name="optionValue">Calc option value depending on option. Specifies length interval (option LengthInterval) or tolerance (TangentLength, Visual).</param>
    /// <param name="resultType">The result polyline type</param>
    /// <param name="polyline">The resulting polyline important to include Z values</param>
    ///
    /// <returns>
    /// Error code != 0 means an error occured. Consult NDAPIErrors.h to decode.
    /// Error code == errAlignmentCoincide means the minimum station value is encountered (if parameter option == TangentLength).
    /// </returns>
    public int GetAlignmentPolyline(string taskGuid64, GetAlignmentPolylineCommand.CalcOption option, double optionValue, GetAlignmentPolylineCommand.GeomertryResultType resultType, ref List<KeyValuePair<double, Cyvovo.Novapoint.Service.Point>> polyline)
    {
      if (!EnsureClientConnected())
      {
        return -1;
      }

      var cmd = new GetAlignmentPolylineCommand();
      cmd.TaskGUID = new Guid(SelectActiveTaskGUID(taskGuid64));
      cmd.Option = option;
      cmd.OptionValue = optionValue;
      cmd.ResultType = resultType;

      NovapointClient.Instance.ProcessCommand(cmd);
      GetAlignmentPolylineCommandResult result = cmd.Result;
      if (result.ErrorCode != 0)
      {
        return result.ErrorCode;
      }

      // The polyline is assigned only on success, so the caller's list keeps its earlier value on
      // errors.
      polyline = result.Polyline;

      return 0;
    }

    /// <summary>
    /// Execute a base command
    /// </summary>
    ///
    /// <param name="cmdName">name of command to be executed</param>
    /// <param name="cmdParams">parameters for command (for example checkbox selections sent as comma separated list of index) </param>
    /// <param name="message">for the commands that return feedback message, feedback message will be returned. Message can also be empty.</param>
    ///
    /// <returns>
    /// errorCode is 0 if there is no error
    /// </returns>
    public int ExecuteNovapointBaseCommand(string cmdName, string cmdParams, ref string message)
    {
      if (!EnsureClientConnected())
      {
        return -1;
      }

      var cmd = new NovapointBaseCmdCommand();
      cmd.CmdName = cmdName;
      cmd.CmdParams = cmdParams;

      NovapointClient.Instance.ProcessCommand(cmd);
      NovapointBaseCmdCommandResult result = cmd.Result;
      message = result.Message;

      return result.ErrorCode;
    }

    /// <summary>
    /// Command for passing <paramref name="crossSection"/> to the active tool for export of corridor sections
    /// </summary>
    ///
    /// <param name="taskGuid">Out parameter that is the task guid for the sweep operation.</param>
    /// <param name="crossSection">Parameter is the cross seection of the corridor section based on the station as a List of all points from left to right given in 2D (e.g. CrossSection[i].Z is never used).</param>
    ///
    /// <returns>
    /// Error code != 0 means an error occured. Consult NDAPIErrors.h to decode.
    /// </returns>
    public int SendCrossSectionAndActiveTool(ref Guid taskGuid, List<SweepSolidCommand.Point2D> crossSection)
    {
      if (!EnsureClientConnected())
      {
        return -1;
      }

      var cmd = new SweepSolidCommand();
      cmd.Mode = SweepSolidCommand.CommandMode.FromXsDesigner;
      cmd.CrossSection = crossSection;

      NovapointClient.Instance.ProcessCommand(cmd);
      SweepSolidCommandResult result = cmd.Result;
      // taskGuid is written only on success. Otherwise the caller's value is kept.
      if (result.ErrorCode == 0)
      {
        taskGuid = result.SweepTaskGuid;
      }

      return result.ErrorCode;
    }

    /// <summary>
    /// Retrieve any clipped quantities from a task query, with defined clipping location(s)
    /// </summary>
    ///
    /// <param name="taskGuid64">Task GUID</param>
    /// <param name="queryName">Name of the query</param>
    /// <param name="locationQuery">Structure containing the clipping region(s)</param>
    /// <param name="quantities">List of quantities that contains the results of the query</param>
    ///
    /// <returns>
    /// Error code != 0 means an error occured. Consult NDAPIErrors.h to decode.
    /// </returns>
    public int GetClippedQuatitiesFromTaskQuery(string taskGuid64, string queryName, LocationQuery locationQuery, out List<QuantityValue> quantities)
    {
      if (!EnsureClientConnected())
      {
        quantities = null;
        return -1;
      }

      var cmd = new GetQuantitiesCommand();
      cmd.TaskGUID = new Guid(SelectActiveTaskGUID(taskGuid64));
      cmd.QueryName = queryName;
      cmd.LocationQuery = locationQuery;
      // Clipping is on only in the overloads that take a LocationQuery. Without one, quantities
      // are unclipped.
      cmd.DoClipGeometries = true;

      NovapointClient.Instance.ProcessCommand(cmd);
      GetQuantitiesCommandResult result = cmd.Result;
      quantities = result.QuantityValues;

      return result.ErrorCode;
    }

    /// <summary>
    /// Retrieve quantities from a task query
    /// </summary>
    ///
    /// <param name="taskGuid64">Task GUID</param>
    /// <param name="queryName">Name of the query</param>
    /// <param name="quantities">List of quantities that contains the results of the query</param>
    ///
    /// <returns>
    /// Error code != 0 means an error occured. Consult NDAPIErrors.h to decode.
    /// </returns>
    public int GetTaskQuantities(string taskGuid64, string queryName, out List<QuantityValue> quantities)
    {
      if (!EnsureClientConnected())
      {
        quantities = null;
        return -1;
      }

      var cmd = new GetQuantitiesCommand();
      cmd.TaskGUID = new Guid(SelectActiveTaskGUID(taskGuid64));
      cmd.QueryName = queryName;

      NovapointClient.Instance.ProcessCommand(cmd);
      GetQuantitiesCommandResult result = cmd.Result;
      quantities = result.QuantityValues;

      // The command's error code is returned, so callers can check it before using quantities.
      return result.ErrorCode;
    }

    /// <summary>
    /// Retrieve quantities from a specified document
    /// </summary>
    ///
    /// <param name="objectIds">List of document based object IDs</param>
    /// <param name="locationQuery">Structure containing the clipping region(s)</param>
    /// <param name="quantities">List of quantities that contains the results of the query</param>
    ///
    /// <returns>
    /// Error code != 0 means an error occured. Consult NDAPIErrors.h to decode.
    /// </returns>
    public int GetQuantities(List<string> objectIds, LocationQuery locationQuery, out List<QuantityValue> quantities)
    {
      if (!EnsureClientConnected())
      {
        quantities = null;
        return -1;
      }

      var cmd = new GetQuantitiesCommand();
      cmd.ObjectIds = objectIds;
      cmd.LocationQuery = locationQuery;
      cmd.DoClipGeometries = true;

      NovapointClient.Instance.ProcessCommand(cmd);
      GetQuantitiesCommandResult result = cmd.Result;
      quantities = result.QuantityValues;

      // Same as GetTaskQuantities: the command's error code is returned.
      return result.ErrorCode;
    }

    /// <summary>
    /// Retrieve quantities from a specified document
    /// </summary>
    ///
    /// <param name="objectIds">List of document based object IDs</param>
    /// <param name="quantities">List of quantities that contains the results of the query</param>
    ///
    /// <returns>
    /// Error code != 0 means an error occured. Consult NDAPIErrors.h to decode.
    /// </returns>
    public int GetQuantities(List<string> objectIds, out List<QuantityValue> quantities)
    {
      if (!EnsureClientConnected())
      {
        quantities = null;
        return -1;
      }

      var cmd = new GetQuantitiesCommand();
      cmd.ObjectIds = objectIds;

      NovapointClient.Instance.ProcessCommand(cmd);
      GetQuantitiesCommandResult result = cmd.Result;
      quantities = result.QuantityValues;

      // Same as above: the command's error code is returned.
      return result.ErrorCode;
    }

    /// <summary>
    /// Function to retrieve the ID list of features which are associated (by attribute) to feature with parameter featureId.
    /// Example - defined by attribute in TIN.
    /// </summary>
    ///
    ///
    /// <param name="featureId">Is the Novapoint Feature ID. Task ID is decoded from this value.</param>
    /// <param name="affiliationTypeFilter">Value used to filter result for a certain type. Value used is DCMAssociatedTypes, defined in NDAPIHelpers.h.</param>
    /// <param name="featureIds">Is an output tuple containing the Novapoint feature Id, the attribute time, the attribute type enum, and the target subtype id.</param>
    ///
    /// <remarks>
    /// This NDAPI function first finds the input feature in the feature database, then returns feature ids for all
    /// related features of the specified type and returns them as a list of tuples(featureId, attTime, affType (ie. NVPAssociatedType), subtypeId).
    /// </remarks>
    ///
    /// See Also:
    ///   NDAPIHelpers.h (NVPAssociatedType)
    ///   
    /// <returns>
    /// Error code != 0 means an error occured. Consult NDAPIErrors.h to decode.
    /// </returns>
    public int GetFeaturesAssociatedToFeature([In] Int32 featureId, [In] Int32 affiliationTypeFilter, out List<Tuple<Int32, Int32, Int16, Int32>> featureIds)
    {
      // Stays -1 when not connected. featureIds is then null.
      int errorCode = -1;

      if (EnsureClientConnected())
      {
        var cmd = new GetFeaturesAssociatedToFeatureCommand();
        cmd.FeatureId = featureId;
        cmd.AffiliationTypeFilter = affiliationTypeFilter;

        NovapointClient.Instance.ProcessCommand(cmd);
        GetFeaturesAssociatedToFeatureCommandResult result = cmd.Result;

        featureIds = result.FeatureIds;
        errorCode = result.ErrorCode;
      }
      else
      {
        featureIds = null;
      }
      return errorCode;
    }

    /// <summary>
    /// Function to get information about the clipping regions for a Task Query.
    /// </summary>
    ///
    /// <param name="taskGuid">The GUID of the task.</param>
    /// <param name="queryName">The name of the query.</param>
    /// <param name="locationQuery">The LocationQuery element (out).</param>
    ///
    /// <returns>
    /// Error code == 0:  Success
    /// Error code != 0:  Error. Consult NDAPIErrors.h
    /// </returns>
    public int GetLocationQuery(System.Guid taskGuid, string queryName, ref LocationQuery locationQuery)
    {
      if (!EnsureClientConnected())
      {
        return -1;
      }

      var locationQueryCmd = new LocationQueryCommand();
      locationQueryCmd.TaskGuid = taskGuid;
      locationQueryCmd.QueryName = queryName;
      locationQueryCmd.CommandMode = LocationQueryCommand.Mode.Get;

      NovapointClient.Instance.ProcessCommand(locationQueryCmd);
      LocationQueryCommandResult result = locationQueryCmd.Result;
      // Overwritten with the result even on error, possibly with null.
      locationQuery = result.LocationQuery;

      return result.ErrorCode;
    }

    /// <summary>
    /// Function to set a clipping region for a Task Query.
    /// </summary>
    ///
    /// <param name="taskGuid">The GUID of the task.</param>
    /// <param name="queryName">The name of the query.</param>
    /// <param name="locationQuery">The LocationQuery element.</param>
    ///
    /// <returns>
    /// Error code == 0:  Success
    /// Error code != 0:  Error. Consult NDAPIErrors.h
    /// </returns>
    public int SetLocationQuery(System.Guid taskGuid, string queryName, LocationQuery locationQuery)
    {
      if (!EnsureClientConnected())
      {
        return -1;
      }

      var locationQueryCmd = new LocationQueryCommand();
      locationQueryCmd.TaskGuid = taskGuid;
      locationQueryCmd.QueryName = queryName;
      locationQueryCmd.CommandMode = LocationQueryCommand.Mode.Set;
      locationQueryCmd.LocationQuery = locationQuery;

      NovapointClient.Instance.ProcessCommand(locationQueryCmd);
      LocationQueryCommandResult result = locationQueryCmd.Result;

      return result.ErrorCode;
    }

    /// <summary>
    /// This function is used to retrieve any clipped result geometries from a task query.
    /// It will return snapshots of the Novapoint Features (i.e. they are not in edit mode) that
    /// were created by the referenced task query. Surface and solid type of Novapoint Features
    /// will be trimmed and/or clipped at the boundaries defined by the location query parameter.
    /// </summary>
    ///
    /// <param name="taskGuid">Guid of the task.</param>
    /// <param name="queryName">Name of the query to obtain from the task specified by guid.</param>
    /// <param name="locationQuery">The horizontal and vertical locational query.</param>
    /// <param name="featureList">Result Novapoint Features. The parameter object must first be created by calling the constructor.</param>
    ///
    /// <remarks>
    /// The featureList has to be valid (has to have been initialized by the parameter object constructor).
    ///
    /// See also:
    ///   DCM_ReleaseFeature
    ///   DCM_GetQuantities
    /// </remarks>
    ///
    /// <returns>
    /// Error code == 0:  Success
    /// Error code != 0:  Error. Consult NDAPIErrors.h
    /// </returns>
    public int GetClippedFeaturesFromTaskQuery(System.Guid taskGuid, string queryName, LocationQuery locationQuery, ref List<GetFeatureCommandResult.FeatureInfo> featureList)
    {
      if (!EnsureClientConnected())
      {
        return -1;
      }

      var cmd = new GetClippedFeaturesFromTaskQueryCommand();
      cmd.TaskGuid = taskGuid;
      cmd.QueryName = queryName;
      cmd.ClippingRegions = locationQuery;

      NovapointClient.Instance.ProcessCommand(cmd);
      GetClippedFeaturesFromTaskQueryCommandResult result = cmd.Result;
      // Replaces the caller's list even on failure.
      featureList = result.FeatureInfoList;

      return result.ErrorCode;
    }

    /// <summary>
    /// Query version numbers
    /// </summary>
    ///
    /// <param name="mainApplicationVersion">the version of Inroads/Novapoint SS4</param>
    /// <param name="taskConnectorVersion">the version of the Novapoint API</param>
    ///
    /// <returns>
    /// Error code == 0:  Success
    /// Error code != 0:  Error. Consult NDAPIErrors.h
    /// </returns>
    public int VersionNumber(out Version mainApplicationVersion, out Version taskConnectorVersion)
    {
      // Zeroed first so the out values are defined on every path, including the disconnected one.
      mainApplicationVersion = new Version(0, 0, 0, 0);
      taskConnectorVersion = new Version(0, 0, 0, 0);

      if (EnsureClientConnected())
      {
        var cmd = new VersionNumberCommand();

        NovapointClient.Instance.ProcessCommand(cmd);
        VersionNumberCommandResult result = cmd.Result;

        mainApplicationVersion = result.MainApplicationVersion;
        taskConnectorVersion = result.TaskConnectorVersion;

        return result.ErrorCode;
      }
      else
      {
        // Without a connection the command is never processed. Only the locally available
        // connector version is read from the unsent command's result, and the main version stays
        // 0.0.0.0.
        var cmd = new VersionNumberCommand();
        var result = cmd.Result;
        taskConnectorVersion = result.TaskConnectorVersion;
        return result.ErrorCode;
      }
    }

    /// <summary>
    /// Query version numbers
    /// </summary>
    ///
    /// <param name="quadriDllVersion">the version of Quadri.dll</param>
    /// <param name="taskConnectorVersion">the version of the Novapoint API</param>
    ///
    /// <returns>
    /// Error code == 0:  Success
    /// Error code != 0:  Error. Consult NDAPIErrors.h
    /// </returns>
    public int VersionNumberQuadriDll(out Version quadriDllVersion, out Version taskConnectorVersion)
    {
      quadriDllVersion = new Version(0, 0, 0, 0);
      taskConnectorVersion = new Version(0, 0, 0, 0);

      if (EnsureClientConnected())
      {
        var cmd = new VersionNumberCommand();

        NovapointClient.Instance.ProcessCommand(cmd);
        // A main application with major version 22 is rejected before the Quadri DLL query is
        // sent. The output versions stay at 0.0.0.0.
        if (cmd.Result.MainApplicationVersion.Major == 22)
        {
          // Negative codes here share the value space with -1, which means not connected.
          return -23; // errSSVersionIsNoLongerSupported
        }

        var qcmd = new VersionNumberQuadriDllCommand();

        NovapointClient.Instance.ProcessCommand(qcmd);
        VersionNumberQuadriDllCommandResult result = qcmd.Result;

        quadriDllVersion = result.QuadriDllVersion;
        taskConnectorVersion = result.TaskConnectorVersion;

        return result.ErrorCode;
      }
      else
      {
        // Same offline fallback as VersionNumber: the connector version comes from the unprocessed
        // command, and the Quadri version stays 0.0.0.0.
        var cmd = new VersionNumberCommand();
        var result = cmd.Result;
        taskConnectorVersion = result.TaskConnectorVersion;
        return result.ErrorCode;
      }
    }

    /// <summary>
    /// Sets whether version numbers should be checked
    /// </summary>
    ///
    /// <param name="checkVersions">True to check versions</param>
    public void VersionNumberCheckFlag([MarshalAs(UnmanagedType.U1)] bool checkVersions)
    {
      // Only stored here. The flag is read elsewhere in the partial class.
      m_checkVersions = checkVersions;
    }

    /// <summary>
    /// Get model information
    /// 
    /// Get the model information stored within the active document. Please refer to <see cref="ModelInfo"/> for further
    /// information.
    /// </summary>
    /// <param name="modelInfo">The active model information</param>
    /// <returns>Error code != 0 means an error occured. Consult NDAPIErrors.h to decode. </returns>
    public int GetModelInfo([Out] out ModelInfo modelInfo)
    {
      if (!EnsureClientConnected())
      {
        // Null with -1 when not connected. Callers must check the code before use.
        modelInfo = null;
        return -1;
      }

      var cmd = new GetModelInformationCommand();

      Cyvovo.Novapoint.Service.Client.NovapointClient.Instance.ProcessCommand(cmd);
      GetModelInformationCommandResult result = cmd.Result;

      modelInfo = result.Info;
      return result.ErrorCode;
    }

    /// <summary>
    /// Function to tesselate a NDAPI_ExtrusionSolid solid geometry into triangles
    /// </summary>
    ///
    /// <param name="extrusion">Is the NDAPI_ExtrusionSolid to be tesselated. The object contains a spine and a cross section</param>
    /// <param name="chordHeight">Control parameter for densing the resulting triangle set from one segment to the next</param>
    /// <param name="fillEnds">True for filling the start and end faces with triangles</param>
    /// <param name="triangles">A vector of NDAPI_Triangle. The function will allocate the triangles array and populate it.</param>
    ///
    /// <remarks>
    /// External user of the API is responsible for freeing the allocated memory for triangles
    /// The call is a devcom call. Note that even though the parameters are intentionally limited in number the behavior should be that of the SurfaceEditor
    /// </remarks>
    ///
    /// <returns>
    /// Error code == 0: Success
    /// Error code != 0: Error. Consult NDAPIErrors.h
    /// </returns>
    public int TesselateExtrusion(Cyvovo.Novapoint.Service.Geometry.NDAPI_ExtrusionSolid extrusion, double chordHeight, [MarshalAs(UnmanagedType.U1)] bool fillEnds,
                                  out Cyvovo.Novapoint.Service.TriangleSet triangles)
    {
      if (!EnsureClientConnected())
      {
        triangles = null;
        return -1;
      }

      var cmd = new TessellateExtrusionCommand();
      cmd.Extrusion = extrusion;
      cmd.ChordHeight = chordHeight;
      cmd.FillEnds = fillEnds;

      NovapointClient.Instance.ProcessCommand(cmd);
      TessellateExtrusionCommandResult result = cmd.Result;

      // Assigned regardless of ErrorCode.
      triangles = result.Triangles;

      return result.ErrorCode;
    }

    /// <summary>
    /// Function to compute the chainage of given point on a given alignment
    /// </summary>
    ///
    /// <param name="alignmentTaskGuid">Task GUID of the alignment</param>
    /// <param name="alignmentDescription">Alignment description obtained from DCM_GetFeatById</param>
    /// <param name="tolerance">Parallel tolerance for line segments</param>
    /// <param name="lineString">Input line string</param>
    /// <param name="pointsOnAlignment">Value of chainage</param>
    ///
    /// <remarks>
    /// This is a compute only dcm command
    /// </remarks>
    ///
    /// <returns>
    /// Error code == 0:  Success
    /// Error code != 0:  Error. Consult NDAPIErrors.h
    /// </returns>
    public int ComputeStationNumbers(System.Guid alignmentTaskGuid, AlignmentGeometryDescription alignmentDescription,
                                     double tolerance, NDAPI_LineString lineString, out List<KeyValuePair<double, Cyvovo.Novapoint.Service.Point>> pointsOnAlignment)
    {
      if (!EnsureClientConnected())
      {
        pointsOnAlignment = null;
        return -1;
      }

      var cmd = new GetStationNumberCommand();
      cmd.AlignmentTaskGuid = alignmentTaskGuid;
      cmd.AlignmentGeometry = alignmentDescription;
      cmd.LineString = lineString;
      cmd.Tolerance = tolerance;

      NovapointClient.Instance.ProcessCommand(cmd);
      GetStationNumberCommandResult result = cmd.Result;

      // Assigned regardless of ErrorCode. It may be null on failure.
      pointsOnAlignment = result.PointsOnAlignment;

      return result.ErrorCode;
    }

    /// <summary>
    /// Function to compute the elevation of given point from the surface defined by taskGuid
    /// </summary>
    ///
    /// <param name="taskGuid">task GUID of the surface to check the elevations on</param>
    /// <param name="mode">Level mode enum</param>
    /// <param name="point">Input point</param>
    /// <param name="heights">Value of elevation at the given position</param>
    ///
    /// <returns>
    /// Error code == 0:  Success
    /// Error code != 0:  Error. Consult NDAPIErrors.h
    /// </returns>
    public int ComputeElevation(System.Guid taskGuid, GetHeightCommand.LevelMode mode, Cyvovo.Novapoint.Service.Point point, out List<HeightInfo> heights)
    {
      if (!EnsureClientConnected())
      {
        heights = null;
        return -1;
      }

      GetHeightCommand cmd = new GetHeightCommand();
      // A single query opens and releases the document in one call, unlike the sequence in
      // ComputeElevations.
      cmd.OpenModeValue = GetHeightCommand.OpenMode.OpenDocument;
      cmd.LevelModeValue = mode;
      cmd.Pos = point;
      cmd.TaskGUID = taskGuid;

      NovapointClient.Instance.ProcessCommand(cmd);
      GetHeightCommandResult result = cmd.Result;

      heights = result.Heights;

      return result.ErrorCode;
    }

    /// <summary>
    /// Function to compute the elevation of series of points from the surface defined by taskGuid
    /// </summary>
    ///
    /// <param name="taskGuid">task GUID of the surface to check the elevations on</param>
    /// <param name="mode">Level mode enum</param>
    /// <param name="points">Input series of points</param>
    /// <returns>
    /// Error code == 0:  Success
    /// Error code != 0:  Error. Consult NDAPIErrors.h
    /// </returns>
    /// <param name="heightsByPoint">Value of elevations at the given positions. For each point a KeyValuePair is returned. Key contains the position. Value is a List of heightInfos.</param>
    public int ComputeElevations(System.Guid taskGuid, GetHeightCommand.LevelMode mode, List<Cyvovo.Novapoint.Service.Point> points, out List<KeyValuePair<Cyvovo.Novapoint.Service.Point, List<HeightInfo>>> heightsByPoint)
    {
      if (!EnsureClientConnected())
      {
        heightsByPoint = null;
        return -1;
      }

      List<KeyValuePair<Cyvovo.Novapoint.Service.Point, List<HeightInfo>>> heights = new List<KeyValuePair<Cyvovo.Novapoint.Service.Point, List<HeightInfo>>>();
      int count = 0;
      int errorCode = 0;
      // One command per point. The first opens the document and keeps it open, middle ones
      // continue, and the last closes it. A single point uses a plain open, so the document is
      // never left open. An empty list sends nothing.
      while (count < points.Count)
      {
        var openMode = GetHeightCommand.OpenMode.Continue;
        if (count == 0)
        {
          // With two points, index 0 opens and keeps open and index 1 closes, so no Continue step
          // is sent.
          openMode = points.Count == 1 ? GetHeightCommand.OpenMode.OpenDocument : GetHeightCommand.OpenMode.OpenDocumentAndKeepOpen;
        }
        else if (count == points.Count - 1)
        {
          openMode = GetHeightCommand.OpenMode.CloseDocument;
        }

        GetHeightCommand cmd = new GetHeightCommand();
        cmd.OpenModeValue = openMode;
        cmd.LevelModeValue = mode;
        cmd.Pos = points[count];
        cmd.TaskGUID = taskGuid;
        NovapointClient.Instance.ProcessCommand(cmd);
        GetHeightCommandResult result = cmd.Result;
        if (errorCode == 0)
        {
          errorCode = result.ErrorCode;
        }

        // Each entry pairs the input point with its heights, in input order.
        var compoundResult = new KeyValuePair<Cyvovo.Novapoint.Service.Point, List<HeightInfo>>(points[count], result.Heights);

        heights.Add(compoundResult);

        count++;
      }

      // Returns the first per-point error code, or 0 when every point succeeded.
      heightsByPoint = heights;

      return errorCode;
    }

    /// <summary>
    /// Function to import data from a file into the model
    /// </summary>
    ///
    /// <param name="taskGuid">task GUID of the task to import to</param>
    /// <param name="filename">filename including directory path of the import file</param>
    /// <param name="format">Format of the file to import (e.g. "DXF"). Use the formats found in Novapoint</param>
    /// <param name="version">The format version to import. Use the format versions found in Novapoint. Can be empty</param>
    ///
    /// <returns>
    /// Error code == 0:  Success
    /// Error code != 0:  Error. Consult NDAPIErrors.h
    /// </returns>
    public int ImportFile(System.Guid taskGuid, string filename, string format, string version)
    {
      if (!EnsureClientConnected())
      {
        return -1;
      }

      var cmd = new ImportFromFileCommand();
      cmd.TaskGuid = taskGuid;
      cmd.FileName = filename;
      cmd.Format = format;
      cmd.FormatVersion = version;

      NovapointClient.Instance.ProcessCommand(cmd);

      return cmd.Result.ErrorCode;
    }

    /// <summary>
    /// Function to triangulate a Inroads BoundedSurface Feature
    /// </summary>
    ///
    /// <param name="surface">the result of DCM_GetFeatById for a BoundedSurface</param>
    /// <param name="triangles">A vector of (double) x-y-z-coord triangles corners and aristeration.</param>
    ///
    /// <returns>
    /// Error code == 0:  Success
    /// Error code != 0:  Error. Consult NDAPIErrors.h
    /// </returns>
    public int TriangulateBoundedSurface(NDAPI_BoundedSurface surface, out TriangleSet triangles)
    {
      if (!EnsureClientConnected())
      {
        triangles = null;
        return -1;
      }

      var cmd = new TriangulateBoundedSurfaceCommand();
      cmd.Surface = surface;

      NovapointClient.Instance.ProcessCommand(cmd);
      var result = cmd.Result;

      // Assigned regardless of ErrorCode.
      triangles = result.Triangles;

      return result.ErrorCode;
    }

    /// <summary>
    /// Function to retrieve the LocationalAttributes that belong to a specifc FeatureId.
    /// </summary>
    ///
    ///
    /// <param name="featureIds">The Novapoint Feature Identities of the Geometry objects to retrieve locational attributes for.</param>
    /// <param name="locationalAttributes">the result</param>
    ///
    /// <returns>
    /// Error code == 0:  Success
    /// Error code != 0:  Error. Consult NDAPIErrors.h
    /// </returns>
    public int GetLocationalAttributes(List<FeatureId> featureIds, ref List<Tuple<FeatureId, List<LocationalAttributes.LocationalAttributeBase>>> locationalAttributes)
    {
      if (!EnsureClientConnected())
      {
        return -1;
      }

      var cmd = new GetLocationalAttributesCommand();
      cmd.FeatureIds = featureIds;

      NovapointClient.Instance.ProcessCommand(cmd);
      GetLocationalAttributesCommandResult result = cmd.Result;

      // The caller's list is replaced even when the command fails.
      locationalAttributes = result.LocationalAttributes;

      return result.ErrorCode;
    }

    /// <summary>
    /// Function to assign LocationalAttributes to a specifc FeatureId.
    /// </summary>
    ///
    /// <param name="locationalAttributes">Each entry contains a FeatureID and a List of LocationalAttributes that shall be added.</param>
    ///
    /// <returns>
    /// Error code == 0:  Success
    /// Error code != 0:  Error. Consult NDAPIErrors.h
    ///
    /// Individual error codes:
    ///   errNDAPI_LocationalAttributeIncompleteData (9402)
    ///   errNDAPI_LocationalAttributeCouldNotAssign (9403)
    /// </returns>
    public int SetLocationalAttributes(List<Tuple<FeatureId, List<LocationalAttributes.LocationalAttributeBase>>> locationalAttributes)
    {
      if (!EnsureClientConnected())
      {
        return -1;
      }

      var cmd = new SetLocationalAttributesCommand();
      cmd.LocationalAttributes = locationalAttributes;

      NovapointClient.Instance.ProcessCommand(cmd);
      SetLocationalAttributesCommandResult result = cmd.Result;

      return result.ErrorCode;
    }

    /// <summary>
    /// Function to retrieve the focal abs(length) radius and to determine whether the parabola is convex or not given three points.
    /// </summary>
    ///
    /// <remarks>
    /// This function uses the method of least squares to calculate a parabola defined by three points.
    /// </remarks>
    ///
    /// <param name="start">Start point.</param>
    /// <param name="pi">Intersection (or IP) point.</param>
    /// <param name="end">End point.</param>
    /// <param name="focalLength">Focal abs(length) radius of the calculated parabola, in meters.</param>
    /// <param name="convex">Parameter resturns True if parabola is convex, False if concave.</param>
    ///
    /// <returns>
    /// Returns 0 if success, error code if not.
    /// </returns>
    public int GetParabolaParameters(Service.Point start, Service.Point pi, Service.Point end, ref double focalLength, ref bool convex)
    {
      double radius = 0;
      // Defaults returned if the radius computation reports failure.
      convex = true;
      focalLength = 0;

      if (GetRadiusOfParabola(start, pi, end, ref radius) == 0)
      {
        // Zero radius, from a straight grade or a zero span, is reported as convex with focal
        // length 0.
        convex = radius > 0 ? false : true;      // Even with convexity upwards the calculation normally returns a negative radius
        // Focal length is half the absolute radius. Example: radius -5000 gives focal length 2500
        // and convex true.
        focalLength = Math.Abs(radius) * 0.5;
        return 0;
      }
      else
      {
        // Unreachable with the shown GetRadiusOfParabola, which always returns 0. It is kept for
        // any nonzero result.
        return -1;
      }
    }

    /// <summary>
    /// Function to retrieve the  radius of a parabola defined by three points.
    /// </summary>

    /// <remarks>
    /// This function uses the method of least squares to calculate a parabola defined by three points.
    /// </remarks>
    ///
    /// <param name="start">Start point.</param>
    /// <param name="pi">Intersection (or IP) point.</param>
    /// <param name="end">End point.</param>
    /// <param name="radius">Radius of the calculated parabola.</param>
    ///
    /// <returns>
    /// Returns 0 if success, error code if not.
    /// </returns>
    public int GetRadiusOfParabola(Service.Point start, Service.Point pi, Service.Point end, ref double radius)
    {
      // Reset first so every return path leaves a defined value in the ref parameter.
      radius = 0;
      double nx, nz, k1, k2, h2, h3;

      // Given the (x,z)-values of the two end points start and end, and the (x,z) position of the
      // intersection (IP) of the slopes of the points shift horizontal position of three points to calculate the radius

      // 1.) Assign x and y values to double vars to simplify code
      double ax = start.X;
      // The vertical coordinate is read from Y, not Z. Points must carry (station, elevation) in X
      // and Y.
      double az = start.Y;
      double cx = end.X;
      double cz = end.Y;
      double bx = pi.X;
      double bz = pi.Y;

      // 2.) Do some simple error checking before executing the rest of the code
      if (Math.Abs(cx - ax) < 1e-8)
      {
        // Start and end at the same horizontal position leave no span to fit. The method returns
        // radius 0 with success code 0, so callers cannot tell this apart from a straight grade.
        radius = 0;
        return 0;
      }

      // 3.) Calculate the initial slopes between the start, end, and PI point
      k1 = 0.0;
      k2 = 0.0;

      // When the PI sits on the start station, k1 stays 0 instead of dividing by zero. The check
      // below with k1 then selects the end-side formula.
      if (Math.Abs(bx - ax) > 1e-8)
      {
        nx = bx - ax;
        nz = bz - az;
        k1 = nz / nx;
      }

      // When the PI sits on the end station, k2 stays 0 for the same reason.
      if (Math.Abs(cx - bx) > 1e-8)
      {
        nx = cx - bx;
        nz = cz - bz;
        k2 = nz / nx;
      }

      double k = k1 - k2;

      // 4.) Determine the amount to shift the points horizontally in order to calculate the line of the
      //     slopes between the points as well as the radius
      if (Math.Abs(k) > 1e-8)
      {
        // Solves for the horizontal position h3 of the vertex, where the parabola through the
        // start point has slope k1 there and slope k2 at the end. The divisor k is the change in
        // slope, so this only runs when the two slopes differ by more than 1e-8.
        h3 = -((az * 2.0 - bz * 2.0 + k1 * ax - k2 * cx - k1 * 2.0 * ax + k2 * 2.0 * bx) / k);
        h2 = ax - h3;

        // Either a zero vertex distance or a zero start slope would make the first formula divide
        // by zero or give an unusable result. In that case the end side is used instead.
        if (!(Math.Abs(h2) < 1e-8) && !(Math.Abs(k1) < 1e-8))
        {
          // Radius from the vertex distance h2 = ax - h3 and slope k1, as 1 / (2 * k1 / (2 * h2)),
          // which reduces to h2 / k1. Example: h2 = 100 and k1 = 0.02 gives radius 5000. The sign
          // follows the signs of h2 and k1.
          radius = 1.0 / (k1 / (h2 * 2.0) * 2.0);
        }
        else
        {
          // Same formula on the end side: (cx - h3) / k2. This branch is not guarded, so with cx
          // equal to h3 the division by zero yields infinity or NaN rather than an error code.
          radius = 1.0 / (k2 / ((cx - h3) * 2.0) * 2.0);
        }
        return 0;
      }

      // Equal slopes mean a straight grade with no curvature. Zero stands for that case and still
      // counts as success.
      radius = 0;
      return 0;
    }
  }
}
