/*
 * Turns each call into one service command object and sends it through the client singleton
 * NovapointClient.Instance. Each method copies its arguments onto a command, calls ProcessCommand,
 * then reads cmd.Result and passes the result's ErrorCode and output fields back to the caller
 * through out, ref or pointer parameters. Most methods call EnsureClientConnected first and return
 * -1 without sending anything when it fails. GroundObservationModel, ParameterCloud,
 * IsPointInsideSolidFeatureBounds and ShellOnlySolidFeature make no such check, and ProcessInfo
 * and LogfileInfo return 0 instead of a result code. Task ids usually go through
 * SelectActiveTaskGUID before they become a Guid, while Reset and Disconnect act on the client
 * directly.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Cyvovo.Novapoint.Service;
using Cyvovo.Novapoint.Service.Client;
using Cyvovo.Novapoint.Service.Commands;

namespace Cyvovo.Novapoint.NDAPI
{
    public partial class DCM_NDAPI
    {
        #region Retained Functions

        /// <summary>
        /// All seven arguments are copied onto one ProcessInfoCommand unchanged, and none of them
        /// is checked here, so a null message or detailedText reaches the command as it is.
        /// </summary>
        public int ProcessInfo([In] ProcessInfoCommand.ProcessInfoType type, [In] string message, [In] string detailedText, [In] int objectID, [In] int errorCode, [In] Point location, [In] ProcessInfoCommand.MarkerTypeType markerType)
        {
            int returnValue = -1;
            // When the client cannot be connected, -1 is returned and no command is sent. After a
            // send, 0 is returned without reading any result, so a failure reported by the service
            // is not seen by the caller.
            if (EnsureClientConnected())
            {
                ProcessInfoCommand cmd = new ProcessInfoCommand();
                cmd.InfoType = type;
                cmd.Message = message;
                cmd.DetailedText = detailedText;
                cmd.ObjectId = objectID;
                cmd.ErrorCode = errorCode;
                cmd.Location = location;
                cmd.MarkerType = markerType;
                NovapointClient.Instance.ProcessCommand(cmd);
                returnValue = 0;
            }

            return returnValue;
        }

        /// <summary>
        /// attributeTypeIdList is passed to AttributeTypeId as one string and is not split or
        /// parsed here. The return value is -1 when not connected, otherwise the result's
        /// ErrorCode, so a service code of 0 comes back as 0.
        /// </summary>
        public int DeleteFeatureBlobAttribute([In] string featureId, [In] string attributeTypeIdList)
        {
            int returnValue = -1;
            if (EnsureClientConnected())
            {
                DeleteFeatureBlobAttributeCommand cmd = new DeleteFeatureBlobAttributeCommand();
                cmd.ObjectId = featureId;
                cmd.AttributeTypeId = attributeTypeIdList;
                NovapointClient.Instance.ProcessCommand(cmd);
                // The explicit cast throws InvalidCastException if Result holds another result
                // type, so that case ends in an exception and not in -1.
                returnValue= ((DeleteFeatureBlobAttributeCommandResult)cmd.Result).ErrorCode;
            }

            return returnValue;
        }
     
        /// <summary>
        /// getChildren is marshalled as a single byte through UnmanagedType.U1, and it is forwarded
        /// to the command unchanged as GetChildren.
        /// </summary>
        public int GetTaskFromId(
          [In] string taskGuid64,
          out TaskType out_taskType,
          [In][MarshalAs(UnmanagedType.U1)] bool getChildren)
        {
            GetTaskTypesFromIdCommand cmd;
            GetTaskTypesFromIdCommandResult result;
            int returnValue = -1;
            // out_taskType is cleared first, so it stays null on every failure path. It is set
            // only when ErrorCode is 0.
            out_taskType = null;
            if (EnsureClientConnected())
            {
                // The Guid is built from whatever SelectActiveTaskGUID returns for taskGuid64, not
                // from taskGuid64 itself. If that value cannot be turned into a Guid, the
                // constructor throws and the method ends by exception instead of returning an
                // error code.
                cmd = new GetTaskTypesFromIdCommand();

                // Handle with CertainID patch............................
                Guid inputGuid = new Guid(SelectActiveTaskGUID(taskGuid64));

                cmd.TaskGUID = inputGuid;
                cmd.GetChildren = getChildren;
                NovapointClient.Instance.ProcessCommand(cmd);
                result = cmd.Result;

                returnValue = result.ErrorCode;
                if (0 == result.ErrorCode)
                {
                    out_taskType = result.ResultTaskType;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// in_file goes to BinderFile unchecked, so whether the file exists is only judged by the
        /// service and reported through ErrorCode.
        /// </summary>
        public int LoadNPBinder([In] string in_file)
        {
            int returnValue = -1;
            if (EnsureClientConnected())
            {
                LoadNpBinderCommand cmd = new LoadNpBinderCommand();
                cmd.BinderFile = in_file;
                NovapointClient.Instance.ProcessCommand(cmd);
                returnValue= ((LoadNpBinderCommandResult)cmd.Result).ErrorCode;
            }

            return returnValue;
        }

        /// <summary>
        /// Only the task id is converted. windowType and drawingRuleName are forwarded as plain
        /// strings, and the only output is ErrorCode, or -1 when not connected.
        /// </summary>
        public int ShowTaskResult([In] string taskGuid64, [In] string windowType, [In] string drawingRuleName)
        {
            int returnValue = -1;
            if (EnsureClientConnected())
            {
                ShowTaskResultCommand cmd = new ShowTaskResultCommand();

                // Handle with CertainID patch............................
                Guid inputGuid = new Guid(SelectActiveTaskGUID(taskGuid64));

                cmd.TaskGUID = inputGuid;
                cmd.WindowType = windowType;
                cmd.DrawingRuleName = drawingRuleName;
                NovapointClient.Instance.ProcessCommand(cmd);
                ShowTaskResultCommandResult result = (ShowTaskResultCommandResult)cmd.Result;
                returnValue = result.ErrorCode;
            }

            return returnValue;
        }

        public void Reset([MarshalAs(UnmanagedType.U1)] bool onlyResetPort)
        {
            // When onlyResetPort is true, the existing connection is kept. Only the registry
            // settings are read again.
            if (!onlyResetPort)
            {
                NovapointClient.Instance.Disconnect();
            }
            // ReadWindowsRegistry runs in both branches. When onlyResetPort is false, it runs only
            // after Disconnect has returned.
            ReadWindowsRegistry();
        }

        /// <summary>
        /// Calls the client's Disconnect without any EnsureClientConnected check and without
        /// reading the registry. Reset(false) performs the same disconnect and then reads the
        /// registry settings again.
        /// </summary>
        public void Disconnect()
        {
            NovapointClient.Instance.Disconnect();
        }

        #endregion Retained Functions

        #region Additional Functions


        public int MoveTaskToParent(string taskGUID, string taskParent)
        {
            int result = -1;
            if (EnsureClientConnected())
            {
                MoveTaskToParentCommand cmd = new MoveTaskToParentCommand();

                // Handle with CertainID patch............................
                Guid inputGuid = new Guid(SelectActiveTaskGUID(taskGUID));

                cmd.TaskGUID = inputGuid;
                // Both the task and the new parent go through SelectActiveTaskGUID. The same
                // active-task substitution therefore applies to each of them.
                inputGuid = new Guid(SelectActiveTaskGUID(taskParent));
                cmd.ParentGUID = inputGuid;
                // Both Guid conversions happen before ProcessCommand. A task id or parent id that
                // cannot be converted therefore throws before any command is sent, even though
                // TaskGUID has already been set on the command.
                NovapointClient.Instance.ProcessCommand(cmd);
                result = ((MoveTaskToParentCommandResult)cmd.Result).ErrorCode;
            }

            return result;
        }

        public unsafe int GetFeatureNameGuidPhase([In] int* featureId,
          out string featureName,
          out string featureGuid,
          out string featurePhase)
        {
            // The three out strings start as null, so a caller that gets -1 because the client is
            // not connected receives null for each of them.
            int returnValue = -1;
            featureName = null;
            featureGuid = null;
            featurePhase = null;
            if (EnsureClientConnected())
            {
                GetFeatureNameGuidPhaseCommand cmd = new GetFeatureNameGuidPhaseCommand();
                // The feature id is read through the pointer, so the caller must pass a valid,
                // non-null address.
                cmd.ObjectId = *featureId;
                NovapointClient.Instance.ProcessCommand(cmd);
                GetFeatureNameGuidPhaseCommandResult r = cmd.Result;

                returnValue = r.ErrorCode;
                featureName = r.FeatureName;
                // ToString on the Guid gives the default "D" form, for example 8-4-4-4-12 hex
                // digits separated by hyphens. The out values are filled whatever ErrorCode is.
                featureGuid = r.FeatureGuid.ToString();
                featurePhase = r.FeaturePhase;
            }
            return returnValue;
        }

        public unsafe int GetFeatureIdFromGuid([In] string featureGuid, [Out] int* objectID, [Out] int* typeID, [Out] int* version)
        {
            // No output is preset here, unlike GetFeatureNameGuidPhase. When not connected, -1 is
            // returned and the three ints that the pointers address keep whatever the caller put
            // there.
            int returnValue = -1;
            if (EnsureClientConnected())
            {
                GetFeatureIdFromGuidCommand cmd = new GetFeatureIdFromGuidCommand();
                // This Guid is parsed directly from featureGuid without SelectActiveTaskGUID,
                // because it names a feature and not a task.
                Guid inputGuid = new Guid(featureGuid);
                cmd.FeatureGuid = inputGuid;
                NovapointClient.Instance.ProcessCommand(cmd);
                GetFeatureIdFromGuidCommandResult result = (GetFeatureIdFromGuidCommandResult)cmd.Result;

                // The three ids are written through the caller's pointers whether ErrorCode is
                // zero or not. Each is cast to int, and in an unchecked context that keeps only
                // the low 32 bits of any wider value.
                returnValue = result.ErrorCode;
                *objectID = (int)result.ObjectId;
                *typeID = (int)result.TypeId;
                *version = (int)result.Version;
            }

            return returnValue;
        }

        /// <summary>
        /// The XY and Z codes are set as four separate ints and are not checked here, so the
        /// horizontal and vertical source and target can be chosen independently.
        /// </summary>
        public int ExecuteCoordinateOperation(
          [In] int fromEpsgXY,
          [In] int toEpsgXY,
          [In] int fromEpsgZ,
          [In] int toEpsgZ,
          [In][Out] ref List<CoordinateToOperate> coordinates)
        {
            int returnValue = -1;
            if (EnsureClientConnected())
            {
                ExecuteCoordinateOperationCommand cmd = new ExecuteCoordinateOperationCommand();
                cmd.FromEpsgXY = fromEpsgXY;
                cmd.ToEpsgXY = toEpsgXY;
                cmd.FromEpsgZ = fromEpsgZ;
                cmd.ToEpsgZ = toEpsgZ;
                // The list is replaced by the one in the result. The caller's variable then refers
                // to r.Coordinates, whatever the error code is.
                cmd.Coordinates = coordinates;
                NovapointClient.Instance.ProcessCommand(cmd);
                ExecuteCoordinateOperationCommandResult r = cmd.Result;

                returnValue = r.ErrorCode;
                coordinates = r.Coordinates;
            }

            return returnValue;
        }

        /// <summary>
        /// triangles and attributes are handed to the command as the caller's lists, with no count
        /// or null checks in this method.
        /// </summary>
        public unsafe int CreateSolidFromTriangles([In] string taskGuid64,
          [In] List<List<Point>> triangles,
          [In] List<KeyValuePair<string, string>> attributes,
          [Out] int* objectID,
          [Out] int* typeID,
          [Out] int* version)
        {
            int result = -1;
            if (EnsureClientConnected())
            {
                CreateSolidFromTrianglesCommand cmd = new CreateSolidFromTrianglesCommand();

                // Handle with CertainID patch............................
                Guid inputGuid = new Guid(SelectActiveTaskGUID(taskGuid64));

                cmd.TaskGUID = inputGuid;
                cmd.Triangles = triangles;
                cmd.Attributes = attributes;
                NovapointClient.Instance.ProcessCommand(cmd);
                // objectID, typeID and version are written through the pointers before ErrorCode
                // is read, so they are set even when ErrorCode is not 0. When the client is not
                // connected, they are not written at all.
                CreateSolidFromTrianglesCommandResult returnValues =
                  cmd.Result;

                *objectID = (int)returnValues.ObjectId;
                *typeID = (int)returnValues.TypeId;
                *version = (int)returnValues.Version;

                result = returnValues.ErrorCode;
            }
            return result;
        }

        public int HandleTaskDefinitionStringListProperty(
          [In] int mode,
          [In] int index,
          [In] string taskGuid64,
          [In] string propertyName,
          [In][Out] ref string propertyValue)
        {
            int returnValue = -1;
            if (EnsureClientConnected())
            {
                HandleTaskDefinitionStringListPropertyCommand cmd =
                  new HandleTaskDefinitionStringListPropertyCommand();
                // This method checks neither mode nor index. Both go to the command as given, so
                // any range rule for them is applied outside this method.
                cmd.Mode = mode;

                // Handle with CertainID patch............................
                Guid inputGuid = new Guid(SelectActiveTaskGUID(taskGuid64));

                cmd.TaskGUID = inputGuid;
                cmd.PropertyName = propertyName;
                cmd.PropertyValue = propertyValue;
                cmd.Index = index;
                NovapointClient.Instance.ProcessCommand(cmd);
                HandleTaskDefinitionStringListPropertyCommandResult returnValues =
                  cmd.Result;

                // For a read mode, the service's value is returned through propertyValue. The
                // value is replaced whether or not ErrorCode is 0.
                propertyValue = returnValues.PropertyValue;

                returnValue = returnValues.ErrorCode;
            }

            return returnValue;
        }

        /// <summary>
        /// Sends a command with no fields set. The only output is the result's ErrorCode, or -1
        /// when not connected.
        /// </summary>
        public int UseModuleLoginMode()
        {
            int result = -1;
            if (EnsureClientConnected())
            {
                UseModuleLoginCommand cmd = new UseModuleLoginCommand();
                NovapointClient.Instance.ProcessCommand(cmd);
                result = ((UseModuleLoginCommandResult)cmd.Result).ErrorCode;
            }

            return result;
        }

        /// <summary>
        /// The module name and both version numbers are forwarded unchanged. The service's answer
        /// comes back only as ErrorCode, for example 0, with no other output.
        /// </summary>
        public int CheckModuleStatus(string moduleName, int majorVersion, int minorVersion)
        {
            int result = -1;
            if (EnsureClientConnected())
            {
                CheckModuleStatusCommand cmd = new CheckModuleStatusCommand();
                cmd.ModuleName = moduleName;
                cmd.MajorVersion = majorVersion;
                cmd.MinorVersion = minorVersion;
                NovapointClient.Instance.ProcessCommand(cmd);
                result =((CheckModuleStatusCommandResult)cmd.Result).ErrorCode;
            }

            return result;
        }

        /// <summary>
        /// moduleName takes the same path as a task id: it goes through SelectActiveTaskGUID and
        /// into TaskGUID, so it must resolve to a value the Guid constructor accepts.
        /// </summary>
        public int GetTaskDefinitionVersion([In] string moduleName, out Version version)
        {
            int returnValue = -1;
            version = null;
            if (EnsureClientConnected())
            {
                GetTaskDefinitionVersionCommand cmd = new GetTaskDefinitionVersionCommand();

                // Handle with CertainID patch............................
                Guid inputGuid = new Guid(SelectActiveTaskGUID(moduleName));

                cmd.TaskGUID = inputGuid;
                NovapointClient.Instance.ProcessCommand(cmd);
                GetTaskDefinitionVersionCommandResult returnValues =
                  cmd.Result;

                // version is taken from TaskVersion before ErrorCode is read, so on a non-zero
                // code it still holds whatever the result carries. It stays null only when not
                // connected.
                version = returnValues.TaskVersion;
                returnValue = returnValues.ErrorCode;
            }

            return returnValue;
        }

        public int GetFeatureTypeAndVersion([In] int featureId,
          out int featureType,
          out int featureVersion)
        {
            // featureId is a plain int here, not the pointer form used by GetFeatureNameGuidPhase,
            // so no address has to be valid.
            int returnValue = -1;
            featureType = 0;
            featureVersion = 0;
            if (EnsureClientConnected())
            {
                GetFeatureTypeAndVersionCommand cmd = new GetFeatureTypeAndVersionCommand();
                cmd.FeatureId = featureId;
                NovapointClient.Instance.ProcessCommand(cmd);
                GetFeatureTypeAndVersionCommandResult r = cmd.Result;

                // featureType and featureVersion start at 0 and are overwritten from the result
                // even on an error. Callers should check the return value first.
                featureType = r.FeatureType;
                featureVersion = r.FeatureVersion;
                returnValue = r.ErrorCode;
            }

            return returnValue;
        }

        public int LogfileInfo([In] ProcessInfoCommand.ProcessInfoType type, [In] string message)
        {
            int returnValue = -1;
            if (EnsureClientConnected())
            {
                // Uses the same ProcessInfoType as ProcessInfo but carries only the type and the
                // message, with no object id, error code, location or marker.
                LogfileInfoCommand cmd = new LogfileInfoCommand();
                cmd.InfoType = type;
                cmd.Message = message;
                NovapointClient.Instance.ProcessCommand(cmd);
                // As with ProcessInfo, 0 only means the log command was handed to the client.
                returnValue = 0;
            }

            return returnValue;
        }

        public int GetCurrentCrs(out int projectedCrsId, out int verticalCrsId, out int compoundCrsId)
        {
            int returnValue = -1;
            projectedCrsId = 0;
            verticalCrsId = 0;
            compoundCrsId = 0;
            if (EnsureClientConnected())
            {
                // The command has no inputs. The three ids are copied whatever ErrorCode is, so a
                // code of 1 still replaces the preset zeros with the result's values.
                GetCurrentCrsCommand cmd = new GetCurrentCrsCommand();
                NovapointClient.Instance.ProcessCommand(cmd);
                GetCurrentCrsCommandResult r = cmd.Result;

                // The three CRS ids stay 0 when the client is not connected.
                returnValue = r.ErrorCode;
                projectedCrsId = r.ProjectedCrsId;
                verticalCrsId = r.VerticalCrsId;
                compoundCrsId = r.CompoundCrsId;
            }

            return returnValue;
        }

        public unsafe int GroundObservationModel(int mode, [In] string taskGuid64, [In][Out] List<long>* in_out_objectIDs, [In][Out] int* in_out_typeID, [In][Out] int* in_out_version, [In] ref string in_name, [In] int* in_topSurfaceFeatureID, [In] int* in_bottomSurfaceFeatureID, [In] ref List<int> in_middleSurfaceFeatureIDs, [In][Out] ref Polyline in_outerBoundary, int updateMode)
        {
            // Unlike most methods here, this one never calls EnsureClientConnected, so the command
            // is sent whether or not the client is connected. The pointer arguments must all be
            // valid, because they are dereferenced before anything else happens.
            GroundObservationModelCommand cmd = new GroundObservationModelCommand();
            cmd.Mode = mode;

            // Handle with CertainID patch............................
            Guid inputGuid = new Guid(SelectActiveTaskGUID(taskGuid64));

            cmd.TaskGUID = inputGuid;
            // The caller's List<long> is read through the pointer and given to the command. After
            // the call, the same pointer target is overwritten with returnValues.ObjectIds.
            cmd.ObjectIds = *in_out_objectIDs;

            cmd.UpdateMode = updateMode;
            cmd.TopSurfaceFeatureId = *in_topSurfaceFeatureID;
            cmd.BottomSurfaceFeatureId = *in_bottomSurfaceFeatureID;
            cmd.MiddleSurfaceFeatureIds = in_middleSurfaceFeatureIDs;
            cmd.OuterBoundary = in_outerBoundary;

            // Name
            if (1 == mode || 2 == mode)
            {
                // Name is set only when mode is 1 or 2. For any other mode, for example 0 or 3,
                // in_name is ignored and cmd.Name is not assigned here.
                cmd.Name = in_name;
            }

            NovapointClient.Instance.ProcessCommand(cmd);
            // typeID, version and the object id list are written through their pointers before
            // ErrorCode is returned, whatever its value. in_name, in_middleSurfaceFeatureIDs and
            // in_outerBoundary are not assigned back.
            GroundObservationModelCommandResult returnValues = cmd.Result;

            *in_out_typeID = (int)returnValues.TypeId;
            *in_out_version = (int)returnValues.Version;
            *in_out_objectIDs = returnValues.ObjectIds;
            return returnValues.ErrorCode;
        }

        public unsafe int ParameterCloud(int mode, [In] string taskGuid64, [In][Out] int* in_out_objectID, [In][Out] int* in_out_typeID, [In][Out] int* in_out_version, [In] ref List<int> in_materialParameterFeatureIDs, [In] ref string in_parameterFileName, int updateMode)
        {
            // No EnsureClientConnected check is made here. in_out_objectID is read before the call
            // and overwritten afterwards, even when ErrorCode is not zero.
            ParameterCloudCommand cmd = new ParameterCloudCommand();
            // mode and updateMode are forwarded unchecked. There is no mode-dependent branch here,
            // unlike GroundObservationModel, so every field is filled for every mode.
            cmd.Mode = mode;

            // Handle with CertainID patch............................
            Guid inputGuid = new Guid(SelectActiveTaskGUID(taskGuid64));

            cmd.TaskGUID = inputGuid;
            cmd.ObjectId = *in_out_objectID;

            cmd.UpdateMode = updateMode;
            cmd.MaterialParameterIds = in_materialParameterFeatureIDs;
            // in_materialParameterFeatureIDs and in_parameterFileName are passed by ref but only
            // read, so the caller's references are the same on return.
            cmd.ParameterFileName = in_parameterFileName;
            NovapointClient.Instance.ProcessCommand(cmd);
            ParameterCloudCommandResult returnValues =
              cmd.Result;

            *in_out_typeID = (int)returnValues.TypeId;
            *in_out_version = (int)returnValues.Version;
            *in_out_objectID = (int)returnValues.ObjectId;
            return returnValues.ErrorCode;
        }

        public unsafe int IsPointInsideSolidFeatureBounds([In] int* in_featuerWithSolid_Id,
         [In] Point* in_pointToCheck, [Out]
      	 bool* isInside)
        {
            // No connection check is made. Both input pointers are dereferenced straight away, and
            // isInside is written on every path that reaches the end.
            IsPointInsideSolidFeatureBoundsCommand cmd = new IsPointInsideSolidFeatureBoundsCommand();
            // A pointer to Point is only legal when Point is an unmanaged struct, so dereferencing
            // it copies the point's value into the command.
            cmd.PointToCheck = *in_pointToCheck;
            cmd.SolidFeatureId = *in_featuerWithSolid_Id;
            NovapointClient.Instance.ProcessCommand(cmd);
            IsPointInsideSolidFeatureBoundsCommandResult returnValues =
              cmd.Result;

            *isInside = returnValues.IsInside;
            return returnValues.ErrorCode;
        }

        public unsafe int ShellOnlySolidFeature(int mode,
          [In] string taskGuid64,
          [In][Out] int* in_out_objectID,
          [In][Out] int* in_out_typeID,
          [In][Out] int* in_out_version,
          [In][Out] ref List<TinSurface> in_out_shellSurfaceList)
        {
            // The task id is passed as the raw string, not through SelectActiveTaskGUID. Its
            // format is therefore whatever the command accepts, not a Guid parse.
            ShellOnlySolidFeatureCommand cmd = new ShellOnlySolidFeatureCommand();
            cmd.Mode = mode;
            cmd.TaskId = taskGuid64;
            // in_out_objectID is read before the call in every mode, so it must point to valid
            // memory even when mode is outside 0 and 1.
            cmd.FeatureId = *in_out_objectID;
            cmd.ShellSurfaces = in_out_shellSurfaceList;
            NovapointClient.Instance.ProcessCommand(cmd);
            ShellOnlySolidFeatureCommandResult returnValues =
            cmd.Result as ShellOnlySolidFeatureCommandResult;

            // The feature id and the surface list are copied back only in modes 0 and 1. In every
            // other mode, the caller's values are left as they were passed in.
            if ((0 == mode) || (1 == mode))
            {
                *in_out_objectID = returnValues.FeatureId;
                in_out_shellSurfaceList = returnValues.ShellSurfaces;
            }

            return returnValues.ErrorCode;
        }

        public unsafe int ReflinkFromDesignCurve([In] string taskGuid64, [In][MarshalAs(UnmanagedType.U1)] bool linkToReflink,
          [In][Out] int* in_out_refLinkId)
        {
            int result = -1;
            if (EnsureClientConnected())
            {
                ReflinkFromDesignCurveCommand cmd = new ReflinkFromDesignCurveCommand();

                // Handle with CertainID patch............................
                Guid inputGuid = new Guid(SelectActiveTaskGUID(taskGuid64));

                cmd.TaskGUID = inputGuid;
                cmd.LinkToReflink = linkToReflink;
                cmd.ReflinkId = *in_out_refLinkId;

                NovapointClient.Instance.ProcessCommand(cmd);
                // The reflink id goes in through the pointer, and the result's ReflinkId is
                // written back to the same place before ErrorCode is returned. When not connected,
                // the pointer target is left as it was and -1 comes back.
                ReflinkFromDesignCurveCommandResult returnValues = cmd.Result;

                *in_out_refLinkId = (int)returnValues.ReflinkId;

                result = returnValues.ErrorCode;
            }
            return result;
        }

        public int GetReflinkFromAlignment([In] string taskGuid64, out int out_refLinkId)
        {
            int result = -1;

            // out_refLinkId is -1 when the client is not connected. Otherwise it holds whatever
            // the result carries.
            out_refLinkId = -1;
            if (EnsureClientConnected())
            {
                GetReflinkFromAlignmentCommand cmd = new GetReflinkFromAlignmentCommand();

                // Handle with CertainID patch............................
                Guid inputGuid = new Guid(SelectActiveTaskGUID(taskGuid64));

                cmd.TaskGUID = inputGuid;

                NovapointClient.Instance.ProcessCommand(cmd);
                GetReflinkFromAlignmentCommandResult returnValues = cmd.Result;

                // ReflinkId is cast to int and assigned before ErrorCode is read, so a non-zero
                // code does not bring back the -1 preset.
                out_refLinkId = (int)returnValues.ReflinkId;

                result = returnValues.ErrorCode;
            }
            return result;
        }

        public  int ConnectFeatureToReflink([In] int refLinkId,
          [In] List<Tuple<int, double, double, string>> featureIds,
          out List<int> failingfeatures)
        {
            int returnValue = -1;
            failingfeatures = null;
            if (EnsureClientConnected())
            {
                ConnectFeatureToReflinkCommand cmd = new ConnectFeatureToReflinkCommand();
                cmd.ReflinkId = refLinkId;
                // Each tuple holds an int, two doubles and a string. The list is handed over
                // unchanged, and this method neither reads nor checks its items.
                cmd.FeatureIds = featureIds;
                NovapointClient.Instance.ProcessCommand(cmd);
                ConnectFeatureToReflinkCommandResult r = cmd.Result;

                // On success the list comes from the service. It is null only if the client is not
                // connected.
                failingfeatures = r.FeatureIds;
                returnValue = r.ErrorCode;
            }

            return returnValue;
        }

        /// <summary>
        /// Follows the same flow as ConnectFeatureToReflink but sends a different command, and each
        /// tuple holds one int and one double. failingfeatures is preset to null and otherwise
        /// takes whatever r.FeatureIds holds.
        /// </summary>
        public int DCM_ConnectFeatureToReflinkAsPointExtent([In] int refLinkId,
              [In] List<Tuple<int, double>> featureIds,
              out List<int> failingfeatures)
        {
            int returnValue = -1;
            failingfeatures = null;
            if (EnsureClientConnected())
            {
                ConnectFeatureToReflinkAsPointExtentCommand cmd = new ConnectFeatureToReflinkAsPointExtentCommand();
                cmd.ReflinkId = refLinkId;
                cmd.FeatureIds = featureIds;
                NovapointClient.Instance.ProcessCommand(cmd);
                ConnectFeatureToReflinkAsPointExtentCommandResult r = cmd.Result;

                failingfeatures = r.FeatureIds;
                returnValue = r.ErrorCode;
            }

            return returnValue;
        }

        public int GetFeaturesConnectedToReflink([In] int refLinkId,
          [In] double fromStation,
          [In] double toStation,
          [In] int featureTypeId,
          out List<Tuple<int, double, double>> featureIds)
        {
            int returnValue = -1;
            featureIds = null;
            if (EnsureClientConnected())
            {
                GetFeaturesConnectedToReflinkCommand cmd = new GetFeaturesConnectedToReflinkCommand();
                cmd.ReflinkId = refLinkId;
                // The station range and feature type go to the service unchecked. A fromStation
                // greater than toStation, such as 200 and 100, is sent as is, and featureIds is
                // set from the result whatever ErrorCode is.
                cmd.FromStation = fromStation;
                cmd.ToStation = toStation;
                cmd.FeatureTypeId = featureTypeId;
                NovapointClient.Instance.ProcessCommand(cmd);
                GetFeaturesConnectedToReflinkCommandResult r = cmd.Result;

                featureIds = r.FeatureIds;
                returnValue = r.ErrorCode;
            }

            return returnValue;
        }

        public int UpdatePresentationTask([In]string taskGuid,
            [In]List<int> sourceFeatureIds,
            [In][MarshalAs(UnmanagedType.U1)]bool replaceSourceFeatures,
            [In]string drawingRuleName)
        {
            // This method returns early instead of nesting, but it gives the same -1 on a
            // connection failure as the others.
            if (!EnsureClientConnected())
                return -1;

            // The command fields are filled before the task Guid is built, but nothing is sent
            // before ProcessCommand, so an id that cannot be converted still throws before any
            // send.
            PresentationTaskCommand cmd = new PresentationTaskCommand();
            cmd.DrawingRuleName = drawingRuleName;
            cmd.SourceFeatures = sourceFeatureIds;
            cmd.ReplaceSourceFeatures = replaceSourceFeatures;

            Guid inputGuid = new Guid(SelectActiveTaskGUID(taskGuid));
            cmd.TaskGUID = inputGuid;

            NovapointClient.Instance.ProcessCommand(cmd);
            // The explicit cast throws InvalidCastException if Result is of another type, so that
            // case does not turn into a numeric code.
            return ((PresentationTaskCommandResult)cmd.Result).ErrorCode;
        }

        public int StartTerrainShapingTool([In]string taskGuid64,
                [In] List<Point> points)
        {
            int result = -1;
            if(EnsureClientConnected())
            {
                // points goes to the command as the caller's list with no count check. The method
                // returns only the result's ErrorCode, or -1 when not connected.
                StartTerrainShapingToolCommand cmd = new StartTerrainShapingToolCommand();
                Guid inputGuid = new Guid(SelectActiveTaskGUID(taskGuid64));

                cmd.TaskGUID = inputGuid;
                cmd.Points = points;
                NovapointClient.Instance.ProcessCommand(cmd);
                result = ((StartTerrainShapingToolCommandResult)cmd.Result).ErrorCode;
            }

            return result;
        }

        public int ValidateFeaturesForAOI([In][Out]ref List<Tuple<int, int, int>> features)
        {
            if (!EnsureClientConnected())
                return -1;

            ValidateFeaturesForAOICommand cmd = new ValidateFeaturesForAOICommand();
            // Each tuple holds three ints. When not connected, -1 is returned and the caller's
            // list reference is left untouched. Otherwise it is replaced whatever ErrorCode is.
            cmd.Features = features;

            NovapointClient.Instance.ProcessCommand(cmd);
            ValidateFeaturesForAOICommandResult returnValues = cmd.Result;

            // The caller's list is replaced by the validated list that the service returns.
            features = returnValues.Features;
            return returnValues.ErrorCode;
        }
        
        public int CreateTaskFolder(string taskFolderName, out int out_taskFolderId, int taskFolderParent)
        {
            // The folder id stays -1 if the client is not connected.
            out_taskFolderId = -1;
            if (!EnsureClientConnected())
                return -1;

            CreateTaskFolderCommand cmd = new CreateTaskFolderCommand();
            cmd.TaskFolderName = taskFolderName;
            // taskFolderParent goes in as an int. The new folder id is copied out before ErrorCode
            // is returned, so a result with TaskFolderId 7 and ErrorCode 0 gives out_taskFolderId
            // 7 and a return value of 0.
            cmd.TaskFolderParent = taskFolderParent;

            NovapointClient.Instance.ProcessCommand(cmd);
            CreateTaskFolderCommandResult result = cmd.Result;
            out_taskFolderId = result.TaskFolderId;
            return result.ErrorCode;
        }
        #endregion Additional Functions
    }
}
