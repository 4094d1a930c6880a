/*
 * Exposes net-element editing and feature, task and save operations as int-returning entry points.
 * Each one builds a single service command, sends it through the shared NovapointClient.Instance,
 * and copies fields of its Result back to the caller. Every method starts with error -1 and
 * returns it unchanged, without sending anything, when EnsureClientConnected() fails. Most
 * task-scoped methods come in pairs: the string overload resolves the task with
 * SelectActiveTaskGUID, parses it as a Guid and either builds its own command or delegates to the
 * Guid overload. The pointer-based methods read identifiers from caller memory and write service
 * values back through the same pointers.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Cyvovo.Novapoint.Service.Geometry;
using Cyvovo.Novapoint.Service.Client;
using Cyvovo.Novapoint.Service.Commands;
using static Cyvovo.Novapoint.NDAPI.backup_VDCAPI;
using Point = Cyvovo.Novapoint.Service.Point;

namespace Cyvovo.Novapoint.NDAPI
{
    public partial class DCM_NDAPI
    {
        #region Net Edit
        /// <summary>
        /// Maps isCommitted onto the end sub-command: false sends EndNoCommit and true sends
        /// EndCommit. Only the base ErrorCode of Result is read, so no NetElementCommandResult cast
        /// is needed, unlike the create and query calls.
        /// </summary>
        public int EndNetElementSession([In] string taskGuid, [MarshalAs(UnmanagedType.U1)] bool isCommitted)
        {
            int error = -1;

            if (EnsureClientConnected())
            {
                var command = new NetElementCommand();
                command.SubCommand = (uint)(isCommitted == false ? NetElementCommand.SubCommandType.EndNoCommit : NetElementCommand.SubCommandType.EndCommit);
                // The string returned by SelectActiveTaskGUID must parse as a Guid, otherwise the
                // Guid constructor throws FormatException before the command is processed.
                command.TaskGuid = new Guid(SelectActiveTaskGUID(taskGuid));

                NovapointClient.Instance.ProcessCommand(command);

                error = command.Result.ErrorCode;
            }

            return error;
        }

        /// <summary>
        /// Same body as the string overload, but the Guid is used as given and SelectActiveTaskGUID
        /// is skipped, so the caller alone picks which task session is ended.
        /// </summary>
        public int EndNetElementSession([In] Guid taskGuid, [MarshalAs(UnmanagedType.U1)] bool isCommitted)
        {
            int error = -1;

            if (EnsureClientConnected())
            {
                var command = new NetElementCommand();
                command.SubCommand = (uint)(isCommitted == false ? NetElementCommand.SubCommandType.EndNoCommit : NetElementCommand.SubCommandType.EndCommit);
                command.TaskGuid = taskGuid;

                NovapointClient.Instance.ProcessCommand(command);

                error = command.Result.ErrorCode;
            }

            return error;
        }


        public int CreateRefLink([In] string taskGuid, [In] int topologyLevel, [In] double len, [In] NDAPI_Curve curve, out int createdId)
        {
            // Resolves the task string first; createdId is assigned inside the Guid overload on
            // every path.
            return CreateRefLink(new Guid(SelectActiveTaskGUID(taskGuid)), topologyLevel, len, curve, out createdId);
        }

        public int CreateRefLink([In] Guid taskGuid, [In] int topologyLevel, [In] double len, [In] NDAPI_Curve curve, out int createdId)
        {
            int error = -1;
            // createdId is set before the connection check so the out value is defined on every
            // path; a caller whose connection fails sees 0 alongside error -1.
            createdId = 0;

            if (EnsureClientConnected())
            {
                var command = new NetElementCommand();
                command.SubCommand = (uint)NetElementCommand.SubCommandType.CreateRefLink;
                command.TaskGuid = taskGuid;
                command.TopologyLevel = topologyLevel;
                // len is sent as RefLinkLen next to the curve; nothing here checks it against the
                // curve's own length.
                command.RefLinkLen = len;
                command.Spatial = curve;

                NovapointClient.Instance.ProcessCommand(command);

                // The cast with as gives access to NetElementId. The value is used without a null
                // check, so this sub-command relies on the service answering with a
                // NetElementCommandResult.
                var netElementCommandResult = command.Result as NetElementCommandResult;

                createdId = netElementCommandResult.NetElementId;
                error = netElementCommandResult.ErrorCode;
            }

            return error;
        }


        public int CreateNode([In] string taskGuid, [In] int topologyLevel, [In] NDAPI_Point point, out int createdId)
        {
            return CreateNode(new Guid(SelectActiveTaskGUID(taskGuid)), topologyLevel, point, out createdId);
        }

        /// <summary>
        /// Same flow as CreateRefLink but with a point as the spatial and no length; the new
        /// element's id comes back in NetElementId.
        /// </summary>
        public int CreateNode([In] Guid taskGuid, [In] int topologyLevel, [In] NDAPI_Point point, out int createdId)
        {
            int error = -1;
            createdId = 0;

            if (EnsureClientConnected())
            {
                var command = new NetElementCommand();
                command.SubCommand = (uint)NetElementCommand.SubCommandType.CreateNode;
                command.TaskGuid = taskGuid;
                command.TopologyLevel = topologyLevel;
                command.Spatial = point;

                NovapointClient.Instance.ProcessCommand(command);

                var netElementCommandResult = command.Result as NetElementCommandResult;

                createdId = netElementCommandResult.NetElementId;
                error = netElementCommandResult.ErrorCode;
            }

            return error;
        }


        public int CreateNodeWithDefPort([In] string taskGuid, [In] int topologyLevel, [In] NDAPI_Point point, out int createdId, out int portNumber)
        {
            return CreateNodeWithDefPort(new Guid(SelectActiveTaskGUID(taskGuid)), topologyLevel, point, out createdId, out portNumber);
        }

        /// <summary>
        /// Creates the node and a default port in one command, so both ids come from a single
        /// result and no separate CreatePort call is made for that port.
        /// </summary>
        public int CreateNodeWithDefPort([In] Guid taskGuid, [In] int topologyLevel, [In] NDAPI_Point point, out int createdId, out int portNumber)
        {
            int error = -1;
            createdId = 0;
            // Both outputs start at 0, so a failed connection check yields error -1 with createdId
            // 0 and portNumber 0.
            portNumber = 0;

            if (EnsureClientConnected())
            {
                var command = new NetElementCommand();
                command.SubCommand = (uint)NetElementCommand.SubCommandType.CreateNodeWithDefaultPort;
                command.TaskGuid = taskGuid;
                command.TopologyLevel = topologyLevel;
                command.Spatial = point;

                NovapointClient.Instance.ProcessCommand(command);

                var netElementCommandResult = command.Result as NetElementCommandResult;

                createdId = netElementCommandResult.NetElementId;
                portNumber = netElementCommandResult.PortNumber;
                error = netElementCommandResult.ErrorCode;
            }

            return error;
        }


        public int NetElementConnect([In] string taskGuid, [In] int netElementId1, [In] int portNumber1, [In] int netElementId2, [In] int portNumber2)
        {
            return NetElementConnect(new Guid(SelectActiveTaskGUID(taskGuid)), netElementId1, portNumber1, netElementId2, portNumber2);
        }

        /// <summary>
        /// Connects port portNumber1 on netElementId1 with port portNumber2 on netElementId2.
        /// Nothing comes back but the error code, so the caller cannot tell from this method which
        /// link was made.
        /// </summary>
        public int NetElementConnect([In] Guid taskGuid, [In] int netElementId1, [In] int portNumber1, [In] int netElementId2, [In] int portNumber2)
        {
            int error = -1;

            if (EnsureClientConnected())
            {
                var command = new NetElementCommand();
                command.SubCommand = (uint)NetElementCommand.SubCommandType.Connect;
                command.TaskGuid = taskGuid;
                command.NetElement1 = netElementId1;
                command.NetElement2 = netElementId2;
                command.PortNumber1 = portNumber1;
                command.PortNumber2 = portNumber2;

                NovapointClient.Instance.ProcessCommand(command);

                var netElementCommandResult = command.Result as NetElementCommandResult;

                error = netElementCommandResult.ErrorCode;
            }

            return error;
        }


        public int CreatePort([In] string taskGuid, [In] int netElementId, [In] double refLen, out int portNumber)
        {
            return CreatePort(new Guid(SelectActiveTaskGUID(taskGuid)), netElementId, refLen, out portNumber);
        }

        public int CreatePort([In] Guid taskGuid, [In] int netElementId, [In] double refLen, out int portNumber)
        {
            int error = -1;
            // portNumber starts at -1 here, not 0 as in CreateNodeWithDefPort, so a failed
            // connection check gives -1 in both the error and the port number.
            portNumber = -1;

            if (EnsureClientConnected())
            {
                var command = new NetElementCommand();
                command.SubCommand = (uint)NetElementCommand.SubCommandType.CreatePort;
                command.TaskGuid = taskGuid;
                command.NetElement1 = netElementId;
                // refLen goes into PortRefLen unchecked; any range rule against the element is
                // left to the service.
                command.PortRefLen = refLen;

                NovapointClient.Instance.ProcessCommand(command);

                var netElementCommandResult = command.Result as NetElementCommandResult;

                portNumber = netElementCommandResult.PortNumber;
                error = netElementCommandResult.ErrorCode;
            }

            return error;
        }


        public int GetNetElementList([In] string taskGuid, out List<KeyValuePair<int, int>> netElementList)
        {
            return GetNetElementList(new Guid(SelectActiveTaskGUID(taskGuid)), out netElementList);
        }

        public int GetNetElementList([In] Guid taskGuid, out List<KeyValuePair<int, int>> netElementList)
        {
            int error = -1;
            // netElementList stays null when the client can't connect, so callers must check the
            // error before iterating.
            netElementList = null;

            if (EnsureClientConnected())
            {
                var command = new NetElementCommand();
                command.SubCommand = (uint)NetElementCommand.SubCommandType.GetNetElementList;
                command.TaskGuid = taskGuid;

                NovapointClient.Instance.ProcessCommand(command);

                var netElementCommandResult = command.Result as NetElementCommandResult;

                error = netElementCommandResult.ErrorCode;
                // The list reference is taken from the result as-is, and it is assigned after the
                // error code, so it is set even when ErrorCode is nonzero.
                netElementList = netElementCommandResult.NetElementList;
            }

            return error;
        }


        public int GetNetElementSpatial([In] string taskGuid, [In] int netElementId, out Geometry geo)
        {
            return GetNetElementSpatial(new Guid(SelectActiveTaskGUID(taskGuid)), netElementId, out geo);
        }

        public int GetNetElementSpatial([In] Guid taskGuid, [In] int netElementId, out Geometry geo)
        {
            int error = -1;
            // geo stays null on a failed connection; otherwise it is whatever Geometry the service
            // put in Spatial, so its concrete type depends on the element.
            geo = null;

            if (EnsureClientConnected())
            {
                var command = new NetElementCommand();
                command.SubCommand = (uint)NetElementCommand.SubCommandType.GetNetElementSpatial;
                command.TaskGuid = taskGuid;
                command.NetElement1 = netElementId;

                NovapointClient.Instance.ProcessCommand(command);

                var netElementCommandResult = command.Result as NetElementCommandResult;

                error = netElementCommandResult.ErrorCode;
                geo = netElementCommandResult.Spatial;
            }

            return error;
        }


        public int DeleteNetElement([In] string taskGuid, [In] int netElementId)
        {
            return DeleteNetElement(new Guid(SelectActiveTaskGUID(taskGuid)), netElementId);
        }

        /// <summary>
        /// Only the task and element id are sent; no local state holds the element, so ids the
        /// caller kept are not updated here.
        /// </summary>
        public int DeleteNetElement([In] Guid taskGuid, [In] int netElementId)
        {
            int error = -1;

            if (EnsureClientConnected())
            {
                var command = new NetElementCommand();
                command.SubCommand = (uint)NetElementCommand.SubCommandType.Delete;
                command.TaskGuid = taskGuid;
                command.NetElement1 = netElementId;

                NovapointClient.Instance.ProcessCommand(command);

                var netElementCommandResult = command.Result as NetElementCommandResult;

                error = netElementCommandResult.ErrorCode;
            }

            return error;
        }

        #endregion

        #region GenericFeature

        /// <summary>
        /// Needs no task id; the model guid comes back as a string, and it stays null when the
        /// connection check fails.
        /// </summary>
        public int GetQuadriModelGuid(out string out_guid)
        {
            int error = -1;
            out_guid = null;

            if (EnsureClientConnected())
            {
                var command = new GetQuadriModelGuidCommand();

                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;

                error = result.ErrorCode;
                out_guid = result.QuadriModelGuid;
            }

            return error;
        }


        /// <summary>
        /// Runs a read, write or create on a generic feature; objectID and typeID are always read
        /// from the pointers, so both must point at valid memory in every mode, while version is
        /// only dereferenced for writing in Write and Create modes.
        /// </summary>
        unsafe public int GenericFeature(int mode, [In] string taskGuid64, [In] string DBGUID, [In, Out] int* in_out_objectID, [In, Out] int* in_out_typeID, [In, Out] int* in_out_version, [In, Out] ref List<KeyValuePair<string, string>> in_out_attributes, int updateMode)
        {
            /* Mode values
             * Read_Mode = 0, Write_Mode = 1, Create_Mode = 2
             */
            int error = -1;

            // The pointers are only dereferenced once the connection check succeeds, so on a
            // failed check they are never touched.
            if (EnsureClientConnected())
            {
                var command = new GenericFeatureCommand();
                command.Mode = mode;
                command.TaskGUID = new Guid(SelectActiveTaskGUID(taskGuid64));
                // A null or empty DBGUID becomes Guid.Empty; any other text must be a parsable
                // Guid or the constructor throws.
                command.DBGUID = string.IsNullOrEmpty(DBGUID) ? Guid.Empty : new Guid(DBGUID);
                command.ObjectId = *in_out_objectID;
                command.TypeId = *in_out_typeID;
                command.UpdateMode = updateMode;
                // Read mode leaves Attributes unset, so a read never carries the caller's list to
                // the service.
                if (Write_Mode == mode || Create_Mode == mode)
                {
                    command.Attributes = in_out_attributes;
                }

                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;

                // Write and Create modes copy the identity triple back to the caller, so after
                // Create the caller's objectID, typeID and version hold what the service
                // assigned.
                if (Write_Mode == mode || Create_Mode == mode)
                {
                    *in_out_objectID = (int)result.ObjectId;
                    *in_out_typeID = (int)result.TypeId;
                    *in_out_version = (int)result.Version;
                }
                else if (Read_Mode == mode)
                {
                    // In Read mode the caller's list reference is replaced by the service's list,
                    // not merged. For a mode other than 0, 1 or 2 neither branch runs and only the
                    // error code changes.
                    in_out_attributes = result.Attributes;
                }

                error = result.ErrorCode;
            }

            return error;
        }


        /// <summary>
        /// Unlike GenericFeature, no task, mode or update mode is sent. The identity triple is
        /// always written back, and the attribute list is sent but never reassigned.
        /// </summary>
        unsafe public int GenericFeatureToTempModel([In] string DBGUID, [In, Out] int* in_out_objectID,
            [In, Out] int* in_out_typeID,
            [In, Out] int* in_out_version,
            [In, Out] ref List<KeyValuePair<string, string>> in_out_attributes)
        {
            int error = -1;

            if (EnsureClientConnected())
            {
                var command = new GenericFeatureToTempQuadriCommand();
                command.DBGUID = string.IsNullOrEmpty(DBGUID) ? Guid.Empty : new Guid(DBGUID);
                // version is never read here, only written after the call, so its incoming value
                // does not matter.
                command.ObjectId = *in_out_objectID;
                command.TypeId = *in_out_typeID;
                command.Attributes = in_out_attributes;

                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;

                *in_out_objectID = (int)result.ObjectId;
                *in_out_typeID = (int)result.TypeId;
                *in_out_version = (int)result.Version;
                error = result.ErrorCode;
            }

            return error;
        }


        /// <summary>
        /// Returns a dictionary of string keys to attribute pair lists taken from the result for
        /// the named query in the resolved task.
        /// </summary>
        public int GetTaskQueryFeatureAttributes([In] string taskGUID, [In] string queryName, out Dictionary<string, List<KeyValuePair<string, string>>> out_featureIdAttributes)
        {
            int error = -1;
            out_featureIdAttributes = null;

            if (EnsureClientConnected())
            {
                var command = new GetQueryFeatureAttributesCommand();
                command.TaskGUID = new Guid(SelectActiveTaskGUID(taskGUID));
                command.QueryName = queryName;

                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;

                error = result.ErrorCode;
                // The dictionary is copied before the error mapping below, so it is set whatever
                // code the service returns.
                out_featureIdAttributes = result.FeatureIdAttributes;

                // A service code of 1 is folded into success: ErrorCode 1 returns 0, while 0 stays
                // 0 and, for example, 3 stays 3.
                error = result.ErrorCode == 1 ? 0 : error;
            }

            return error;
        }


        /// <summary>
        /// Uses the same mode values as GenericFeature for task properties, but Write and Create
        /// modes send the list and return only the error code.
        /// </summary>
        public int TaskDefinitionProperties(int mode, string taskGuid64, [In, Out] ref List<KeyValuePair<string, string>> in_out_properties, int updateMode)
        {
            /* Mode values
             * Read_Mode = 0, Write_Mode = 1, Create_Mode = 2
             */
            int error = -1;

            if (EnsureClientConnected())
            {
                var command = new TaskDefinitionPropertiesCommand();
                command.Mode = mode;
                command.TaskGUID = new Guid(SelectActiveTaskGUID(taskGuid64));
                command.UpdateMode = updateMode;
                // Read mode sends no properties, matching GenericFeature's attribute handling.
                if (Write_Mode == mode || Create_Mode == mode)
                {
                    command.Properties = in_out_properties;
                }

                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;

                if (Read_Mode == mode)
                {
                    // Only a Read replaces the caller's list reference, with the service's list.
                    in_out_properties = result.Properties;
                }

                error = result.ErrorCode;
            }

            return error;
        }


        /// <summary>
        /// bSaveAndBackup is marshalled as a one-byte bool, so native callers pass a single byte
        /// for the flag.
        /// </summary>
        public int Save([MarshalAs(UnmanagedType.U1)] bool bSaveAndBackup)
        {
            int error = -1;

            if (EnsureClientConnected())
            {
                var command = new AutoSaveCommand();
                command.SaveAndBackup = bSaveAndBackup;

                NovapointClient.Instance.ProcessCommand(command);

                // A direct cast is used here, so a Result of another type throws
                // InvalidCastException instead of yielding null.
                var result = (AutoSaveCommandResult)command.Result;

                error = result.ErrorCode;
            }

            return error;
        }


        /// <summary>
        /// Same shape as GetTaskQueryFeatureAttributes, including the mapping of code 1 to 0, but
        /// it sends a GetFeaturePropertiesCommand.
        /// </summary>
        public int GetFeatureProperties([In] string taskGUID, [In] string queryName, out Dictionary<string, List<KeyValuePair<string, string>>> out_featureIdAttributes)
        {
            int error = -1;
            out_featureIdAttributes = null;

            if (EnsureClientConnected())
            {
                var command = new GetFeaturePropertiesCommand();
                command.TaskGUID = new Guid(SelectActiveTaskGUID(taskGUID));
                command.QueryName = queryName;

                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;

                error = result.ErrorCode;
                out_featureIdAttributes = result.FeatureIdAttributes;

                error = result.ErrorCode == 1 ? 0 : error;
            }

            return error;
        }


        /// <summary>
        /// Only the object id is dereferenced and sent; the typeID and version pointers are
        /// accepted but not read, so the lookup rests on the object id alone.
        /// </summary>
        unsafe public int GetSingleFeatureProperties([In] int* in_objectID, [In] int* in_typeID, [In] int* in_version, out List<KeyValuePair<string, string>> out_attributes)
        {
            int error = -1;
            out_attributes = null;

            if (EnsureClientConnected())
            {
                var command = new GetSingleFeaturePropertiesCommand();
                command.ObjectId = *in_objectID;

                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;

                error = result.ErrorCode;
                // No mapping of code 1 to 0 is applied here, so a service code of 1 reaches the
                // caller unchanged.
                out_attributes = result.FeatureIdAttributes;
            }

            return error;
        }


        /// <summary>
        /// Same flow as GetTaskQueryFeatureAttributes, but the attributes come back as one XML
        /// string instead of a dictionary.
        /// </summary>
        public int GetTaskQueryFeatureAttributesXML([In] string taskGUID, [In] string queryName, out string out_attributesXML)
        {
            int error = -1;
            out_attributesXML = null;

            if (EnsureClientConnected())
            {
                var command = new GetTaskQueryFeatureAttributesXMLCommand();
                command.TaskGUID = new Guid(SelectActiveTaskGUID(taskGUID));
                command.QueryName = queryName;

                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;

                error = result.ErrorCode;
                out_attributesXML = result.AttributesAsXML;

                // As in the dictionary variant, a service code of 1 is returned as 0.
                error = result.ErrorCode == 1 ? 0 : error;
            }

            return error;
        }


        /// <summary>
        /// featureId is sent as a string, and attributeTypeIdList travels as one string next to the
        /// single attributeTypeId.
        /// </summary>
        public int GetFeatureBlobAttribute([In] string featureId, [In] int attributeTypeId, [In] string attributeTypeIdList, out Byte[] data)
        {
            int error = -1;
            data = null;

            if (EnsureClientConnected())
            {
                var command = new GetFeatureBlobAttributeCommand()
                {
                    ObjectId = featureId,
                    AttributeTypeId = attributeTypeId,
                    AttributeTypeIdList = attributeTypeIdList,
                };

                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;

                // data is assigned before the error code, so it holds the result's bytes even when
                // ErrorCode is nonzero.
                data = result.Data;
                error = result.ErrorCode;
            }

            return error;
        }


        /// <summary>
        /// Only *in_objectID and the attribute list are sent. None of the pointers is written back,
        /// and the ref list is not reassigned.
        /// </summary>
        unsafe public int SetFeatureProperties([In, Out] int* in_objectID,
             [In, Out] int* in_typeID,
             [In, Out] int* in_version,
             [In, Out] ref List<KeyValuePair<string, string>> in_featureIdAttributes
            )
        {
            int error = -1;

            if (EnsureClientConnected())
            {
                var command = new SetFeaturePropertiesCommand();
                command.ObjectId = *in_objectID;
                command.FeatureIdAttributes = in_featureIdAttributes;

                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;

                error = result.ErrorCode;
                // A service code of 1 is reported as 0, as in the feature property getters.
                error = result.ErrorCode == 1 ? 0 : error;
            }

            return error;
        }


        /// <summary>
        /// The predecessor flag is sent as Predecessor, and taskCategory is turned into a tag by
        /// Instance.GetTaskTag before the command is built.
        /// </summary>
        public int GetTaskXcessors([In] string taskGUID, [In, MarshalAs(UnmanagedType.U1)] bool predecessor, [In] TaskCategories taskCategory, [Out] List<string> taskXcessors)
        {
            int error = -1;

            if (EnsureClientConnected())
            {
                var command = new GetTaskXcessorsCommand();
                command.TaskGUID = new Guid(SelectActiveTaskGUID(taskGUID));
                command.TAG = Instance.GetTaskTag(taskCategory);
                command.Predecessor = predecessor;

                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;

                // Results are appended to the caller's list without clearing it, so the list must
                // be non-null and any entries it already held stay in front.
                foreach (var task in result.TaskXcessors)
                {
                    taskXcessors.Add(task);
                }

                // The error code is read after the copy loop, so the list is filled even when
                // ErrorCode is nonzero.
                error = result.ErrorCode;
            }

            return error;
        }


        /// <summary>
        /// The attributes travel as one string in json_Attributes; only the object id is read from
        /// the pointers, and the ref string is not reassigned.
        /// </summary>
        unsafe public int SetSingleFeatureAttributes([In] int* in_objectID,
          [In] int* in_typeID,
          [In] int* in_version,
          [In] ref string in_attributeList
         )
        {
            int error = -1;

            if (EnsureClientConnected())
            {
                var command = new SetSingleFeatureAttributesCommand()
                {
                    ObjectId = *in_objectID,
                    json_Attributes = in_attributeList
                };

                NovapointClient.Instance.ProcessCommand(command);

                // A direct cast is used, so a Result of another type throws InvalidCastException.
                var result = (SetSingleFeatureAttributesCommandResult)command.Result;

                // Unlike GetSingleFeatureAttributes, a code of 1 is not mapped to 0 here.
                error = result.ErrorCode;
            }

            return error;
        }


        /// <summary>
        /// String counterpart of GetSingleFeatureProperties: only the object id is read and the
        /// attributes come back in json_Attributes.
        /// </summary>
        unsafe public int GetSingleFeatureAttributes([In] int* in_objectID, [In] int* in_typeID, [In] int* in_version, out string out_attributes)
        {
            int error = -1;
            out_attributes = null;

            if (EnsureClientConnected())
            {
                var command = new GetSingleFeatureAttributesCommand()
                {
                    ObjectId = *in_objectID
                };
                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;

                error = result.ErrorCode;
                out_attributes = result.json_Attributes;

                // ErrorCode 1 is returned as 0; the output string was already copied above.
                error = result.ErrorCode == 1 ? 0 : error;
            }

            return error;
        }
        #endregion

        #region InterpretedPointFeature
        /// <summary>
        /// Uses the same mode values as GenericFeature. The caller's objectID, point and base64
        /// borehole id are sent in every mode, and every output is overwritten from the result.
        /// </summary>
        unsafe public int InterpretedPointFeature(int mode,
            [In] string taskGuid64,
            [In, Out] int* in_out_objectID,
            [In, Out] int* in_out_typeID,
            [In, Out] int* in_out_version,
            [In, Out] ref string in_out_name,
            [In, Out] ref Point in_out_representationPoint,
            [In] string in_boreholeGuid64, int updateMode)
        {
            int error = -1;

            if (EnsureClientConnected())
            {
                var command = new InterpretedPointFeatureCommand();
                command.Mode = mode;
                command.TaskGUID = new Guid(SelectActiveTaskGUID(taskGuid64));
                command.ObjectId = *in_out_objectID;
                command.UpdateMode = updateMode;
                command.InsertionPoint = in_out_representationPoint;
                // The borehole id arrives as base64 text and goes through DecodeBase64GUID, while
                // the task id goes through SelectActiveTaskGUID.
                command.BoreholeGuid = DecodeBase64GUID(in_boreholeGuid64);

                // The name is only sent for Write and Create; a Read sends the caller's point but
                // not the name.
                if (Write_Mode == mode || Create_Mode == mode)
                {
                    command.Name = in_out_name;
                }

                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;

                *in_out_typeID = (int)result.TypeId;
                *in_out_version = (int)result.Version;
                // All outputs are written back whatever the mode, so a Read also replaces the
                // caller's point and name. The object id is written last, after the other values.
                in_out_representationPoint = result.InsertionPoint;
                in_out_name = result.Name;
                *in_out_objectID = (int)result.ObjectId;

                error = result.ErrorCode;
            }

            return error;
        }

        #endregion
    }
}
