/*
 * Sends feature queries, feature updates, conversions, texture-task requests and net-element
 * session starts as command objects through the shared NovapointClient.Instance, and returns each
 * command's integer error code. On every request path EnsureClientConnected is called before a
 * command is built. When it reports false, -1 is returned and nothing is sent. Otherwise the
 * method fills a command, passes it to ProcessCommand and reads cmd.Result straight afterwards,
 * copying result fields into out or ref parameters. Overloads that take a string task id turn it
 * into a Guid through DecodeBase64GUID or SelectActiveTaskGUID. Requests that share a command type
 * differ only in the number set in Mode or SubCommand and in which fields are filled.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Cyvovo.Novapoint.Service;
using Cyvovo.Novapoint.Service.Commands;
using Cyvovo.Novapoint.Service.Client;
using Cyvovo.Novapoint.Service.Geometry;

namespace Cyvovo.Novapoint.NDAPI
{
    public partial class DCM_NDAPI
    {
        /// <summary>
        /// 获取要素列表及渲染属性, 该版本使用对象ID
        /// </summary>
        /// <returns>返回数据类型错误码</returns>
        public int GetFeatureWithRenderInfo([In] string userConversionFile, [In] Guid taskGuid64, 
                                            [In] List<int> objectIDs, 
                                            [MarshalAs(UnmanagedType.U1)] bool extractGeo,
                                            [MarshalAs(UnmanagedType.U1)] bool ignoreGeoWithoutZ, 
                                            [MarshalAs(UnmanagedType.U1)] bool convertSurface2Tin, 
                                            ref List<GetFeatureCommandResult.FeatureInfo> featureList)
        {
            
            // When the connection check fails, the ref featureList keeps whatever the caller
            // passed in, and the method returns -1.
            if (EnsureClientConnected())
            {
                GetFeatureCommand cmd = new GetFeatureCommand();    
                cmd.TaskGUID = taskGuid64;
                // Mode 2 is set by all three id-based render-info overloads. The whole-task
                // variant further down sets 3 instead and sends no ids.
                cmd.Mode = 2;          
                // objectIDs must not be null, because ToArray is an instance call on the list and
                // fails before anything is sent. An empty list produces an empty id array in the
                // request.
                cmd.ObjectIds = objectIDs.ToArray();
                // A null conversion file is replaced by String.Empty, so the command never carries
                // null in this field. Any other value passes through unchanged.
                if (null == userConversionFile)
                {
                    cmd.UserConversionFile = String.Empty; 
                }
                else
                {
                    cmd.UserConversionFile = userConversionFile; 
                }

                // These overloads always request render info. The caller controls only geometry
                // extraction, surface-to-TIN conversion and skipping geometry without Z values.
                cmd.ExtractRenderInfo = true;
                cmd.ExtractGeometry = extractGeo;           
                cmd.ConvertSurfaceToTin = convertSurface2Tin;
                cmd.IgnoreGeometryWithouZValue = ignoreGeoWithoutZ;
                // cmd.Result is read as soon as ProcessCommand returns, so the result must be
                // filled by that point for the reads below to work.
                NovapointClient.Instance.ProcessCommand(cmd);  
                GetFeatureCommandResult cmdResult = cmd.Result;
                // featureList is overwritten with FeatureInfoList whatever the error code is.
                // Callers therefore check the returned code, not whether the list is empty.
                featureList = cmdResult.FeatureInfoList;
                return cmdResult.ErrorCode;
            }
            return  -1;           
        }

        /// <summary>
        /// 获取要素列表及渲染属性, 该版本使用encode的对象ID
        /// </summary>
        /// <returns>返回数据类型错误码</returns>
        public int GetFeatureWithRenderInfo([In] string userConversionFile, [In] Guid taskGuid64,
                                            [In] string encodedObjID,
                                            [MarshalAs(UnmanagedType.U1)] bool extractGeo,
                                            [MarshalAs(UnmanagedType.U1)] bool ignoreGeoWithoutZ,
                                            [MarshalAs(UnmanagedType.U1)] bool convertSurface2Tin,
                                            out List<KeyValuePair<string, string>> attributes,
                                            out List<List<KeyValuePair<string, string>>> renderAttrs,
                                            out Geometry geom)
        {
            // The out parameters start as null so that every exit leaves them assigned, including
            // the -1 path and a result with no features.
            attributes = null;
            renderAttrs = null;
            geom = null;
            if (EnsureClientConnected())
            {
                GetFeatureCommand cmd = new GetFeatureCommand();
                cmd.TaskGUID = taskGuid64;
                cmd.Mode = 2;
                // The single encoded id is wrapped in a one-element EncodedObjectIds array, and
                // ObjectIds is left unset. Apart from this, the request matches the integer-id
                // overloads.
                cmd.EncodedObjectIds = new string[1] { encodedObjID };
                if (null == userConversionFile)
                {
                    cmd.UserConversionFile = String.Empty; 
                }
                else
                {
                    cmd.UserConversionFile = userConversionFile; 
                }
                cmd.ExtractRenderInfo = true;
                cmd.ExtractGeometry = extractGeo;           
                cmd.ConvertSurfaceToTin = convertSurface2Tin;
                cmd.IgnoreGeometryWithouZValue = ignoreGeoWithoutZ;
                NovapointClient.Instance.ProcessCommand(cmd);  
                GetFeatureCommandResult cmdResult = cmd.Result;
                List<GetFeatureCommandResult.FeatureInfo> featureList = cmdResult.FeatureInfoList;
                // Only the first entry is unpacked. With an empty list the outs stay null while
                // ErrorCode is still returned, and any entries after the first are dropped.
                if (featureList.Count > 0)
                {
                    attributes = featureList[0].Attributes;
                    renderAttrs = featureList[0].RenderInfos;
                    geom = featureList[0].Geom;
                }
                return cmdResult.ErrorCode;                
            }
            return  -1;           
        }

        /// <summary>
        /// 获取要素列表及渲染属性, 该版本使用单个对象ID
        /// </summary>
        /// <returns>返回数据类型错误码</returns>
        public int GetFeatureWithRenderInfo([In] string userConversionFile, [In] Guid taskGuid64,
                                            [In] int objectID, 
                                            [MarshalAs(UnmanagedType.U1)] bool extractGeo,
                                            [MarshalAs(UnmanagedType.U1)] bool ignoreGeoWithoutZ,
                                            [MarshalAs(UnmanagedType.U1)] bool convertSurface2Tin,
                                            out List<KeyValuePair<string, string>> attributes,
                                            out List<List<KeyValuePair<string, string>>> renderAttrs,
                                            out Geometry geom)
        {          
            attributes = null;
            renderAttrs = null;
            geom = null;
            if (EnsureClientConnected())
            {
                GetFeatureCommand cmd = new GetFeatureCommand();
                cmd.TaskGUID = taskGuid64;
                cmd.Mode = 2;          
                // The single id is wrapped in a one-element array, so this request has the same
                // shape as the list overload with a list of one id.
                cmd.ObjectIds = new int[1] { objectID };
                if (null == userConversionFile)
                {
                    cmd.UserConversionFile = String.Empty; 
                }
                else
                {
                    cmd.UserConversionFile = userConversionFile; 
                }
                cmd.ExtractRenderInfo = true;
                cmd.ExtractGeometry = extractGeo;           
                cmd.ConvertSurfaceToTin = convertSurface2Tin;
                cmd.IgnoreGeometryWithouZValue = ignoreGeoWithoutZ;
                NovapointClient.Instance.ProcessCommand(cmd);  
                GetFeatureCommandResult cmdResult = cmd.Result;
                List<GetFeatureCommandResult.FeatureInfo> featureList = cmdResult.FeatureInfoList;
                // Unpacking matches the encoded-id overload. For example, if the request for id 42
                // yields two entries, only entry 0's attributes, render infos and geometry reach
                // the caller.
                if (featureList.Count > 0)
                {
                    attributes = featureList[0].Attributes;
                    renderAttrs = featureList[0].RenderInfos;
                    geom = featureList[0].Geom;
                }
                return cmdResult.ErrorCode;
            }
            return  -1;        
        }

        /// <summary>
        /// 获取整个NDS的所有要素信息，不过去除掉TempDB中的要素
        /// </summary>
        /// <returns>返回数据类型错误码</returns>
        public int GetAllFeatureWithRenderInfo([In] Guid taskGuid64,
                                               [MarshalAs(UnmanagedType.U1)] bool extractGeo,
                                               [MarshalAs(UnmanagedType.U1)] bool ignoreGeoWithoutZ,
                                               [MarshalAs(UnmanagedType.U1)] bool convertSurface2Tin,
                                               ref List<GetFeatureCommandResult.FeatureInfo> featureList)
        {
            if (EnsureClientConnected())
            {
                GetFeatureCommand cmd = new GetFeatureCommand();    
                cmd.TaskGUID = taskGuid64;
                // Mode 3 is sent without ObjectIds or EncodedObjectIds. The conversion file is
                // fixed to String.Empty because this overload has no parameter for it.
                cmd.Mode = 3;          
                cmd.UserConversionFile = String.Empty; 
                cmd.ExtractRenderInfo = true;
                cmd.ExtractGeometry = extractGeo;           
                cmd.ConvertSurfaceToTin = convertSurface2Tin;
                cmd.IgnoreGeometryWithouZValue = ignoreGeoWithoutZ;
                NovapointClient.Instance.ProcessCommand(cmd);  
                GetFeatureCommandResult cmdResult = cmd.Result;
                // As in the list overload, featureList is replaced with the result list regardless
                // of ErrorCode.
                featureList = cmdResult.FeatureInfoList;
                return cmdResult.ErrorCode;
            }
            return  -1;         
        }

        /// <summary>
        /// 获取要素ID列表及其对应的空间信息, 对应read feature time, 这里的任务应该是指要素所在dgn或RDS的GUID，而不是当前任务GUID
        /// </summary>
        /// <returns>返回数据类型错误码</returns>
        public int GetFeatureIdListWithSpatialInfor([In]string taskGuid64, out List<KeyValuePair<string, List<int>>> out_features, [MarshalAs(UnmanagedType.U1)] bool includeESDTask)
        {
            
            if (EnsureClientConnected())
            {               
                GetFeatureCommand cmd = new GetFeatureCommand();
                // The string id goes through SelectActiveTaskGUID, not DecodeBase64GUID, and its
                // result is turned into a Guid. If the Guid constructor cannot accept that value,
                // it throws instead of returning an error code.
                Guid targetTaskGUID = new Guid(SelectActiveTaskGUID(taskGuid64));
                cmd.TaskGUID = targetTaskGUID;
                // Mode is 0 by default and 1 when includeESDTask is true. No render, geometry or
                // conversion flags are set here, so the command keeps its own defaults for them.
                int featureMode = 0; 
                if (includeESDTask)
                {
                    featureMode = 1; 
                }
                cmd.Mode = featureMode;
                NovapointClient.Instance.ProcessCommand(cmd);  
                GetFeatureCommandResult cmdResult = cmd.Result;
                // Each pair holds a string key with a list of integer ids. The pairs are assigned
                // whatever the error code is.
                out_features = cmdResult.FeatureIds; 
                return cmdResult.ErrorCode;
            }
            // The out parameter must be assigned on every path, hence the explicit null when the
            // client is not connected.
            out_features = null;
            return -1;         
        }

        /// <summary>
        /// 获取要素ID列表及其对应的空间信息
        /// </summary>
        /// <returns>返回数据类型错误码</returns>
        public int GetFeatureIdListWithSpatialInfor([In]Guid taskGuid, out List<KeyValuePair<string, List<int>>> out_features, [MarshalAs(UnmanagedType.U1)] bool includeESDTask)
        {
            if (EnsureClientConnected())
            {               
                GetFeatureCommand cmd = new GetFeatureCommand();
                // The request is the same as in the string overload, but the Guid is used as given
                // and SelectActiveTaskGUID is skipped.
                cmd.TaskGUID = taskGuid;
                int featureMode = 0;
                if (includeESDTask)
                {
                    featureMode = 1; 
                }
                cmd.Mode = featureMode;
                NovapointClient.Instance.ProcessCommand(cmd);  
                GetFeatureCommandResult cmdResult = cmd.Result;
                out_features = cmdResult.FeatureIds; 
                return cmdResult.ErrorCode;
            }
            out_features = null;
            return -1;         
        }

        /// <summary>
        /// 更新要素信息
        /// </summary>
        /// <returns>返回数据类型错误码</returns>
        public int SetFeature([In]string taskGuid, [In]string tempDB, [In]ref List<KeyValuePair<string,string>> attributes, 
            [In]Geometry geom, string objId)
        {
            // Decoding runs before the delegate's connection check. A failure in DecodeBase64GUID
            // or the Guid constructor therefore surfaces as an exception, not as -1.
            Guid taskGuid64 = new Guid(DecodeBase64GUID(taskGuid));
            return SetFeature(taskGuid64, tempDB, ref attributes, geom, objId);
        }

        /// <summary>
        /// 更新要素信息
        /// </summary>
        /// <returns>返回数据类型错误码</returns>
        public int SetFeature([In]Guid taskGuid, [In]string tempDB, [In]ref List<KeyValuePair<string, string>> attributes,
            [In] Geometry geom, string objId)
        {
            if(EnsureClientConnected())
            {
                FeatureCommand cmd = new FeatureCommand();
                // Mode 0 is the value used for this write. The other FeatureCommand methods in
                // this class set different Mode values on the same command type.
                cmd.Mode = 0;
                cmd.TaskGuid = taskGuid;
                // tempDB must be GUID text. new Guid(string) throws ArgumentNullException for null
                // and FormatException for unparseable text, and either happens before anything is
                // sent.
                Guid tempDBGuid = new Guid(tempDB);
                cmd.TempDbGuid = tempDBGuid;
                // attributes is taken by ref, but this method only reads it and never reassigns
                // the caller's variable.
                cmd.Attributes = attributes;
                cmd.SpatialAttribute = geom;
                // objId may be null, because both four-argument SetFeature overloads forward null
                // here.
                cmd.RealWorlObjId = objId;            
                NovapointClient.Instance.ProcessCommand(cmd);
                // Result is cast to FeatureCommandResult before ErrorCode is read. The
                // GetFeatureCommand methods above use their Result without a cast.
                FeatureCommandResult cmdResult = (FeatureCommandResult)cmd.Result;
                return cmdResult.ErrorCode;
            }           
            return -1;
        }

        /// <summary>
        /// 更新要素信息
        /// </summary>
        /// <returns>返回数据类型错误码</returns>
        public int SetFeature([In]string taskGuid, [In]string tempDB, [In]ref List<KeyValuePair<string,string>> attributes, 
                              [In]Geometry geom)
        {
            Guid taskGuid64 = new Guid(DecodeBase64GUID(taskGuid));
            // The string task id is decoded, then the call is forwarded with a null object id.
            return SetFeature(taskGuid64, tempDB, ref attributes, geom, null);
        }

        /// <summary>
        /// 更新要素信息
        /// </summary>
        /// <returns>返回数据类型错误码</returns>
        public int SetFeature([In]Guid taskGuid, [In]string tempDB, [In]ref List<KeyValuePair<string,string>> attributes, 
                              [In]Geometry geom)
        {
            return SetFeature(taskGuid, tempDB, ref attributes, geom, null);
        }

        /// <summary>
        /// 弹出规则编辑器
        /// </summary>
        /// <returns>返回数据类型错误码</returns>
        public int ShowConversionRuleEditor([In]string taskGuid, [In]string tempDB, [In, MarshalAs(UnmanagedType.U1)] bool doConvert, [In, MarshalAs(UnmanagedType.U1)] bool createNewIfDeleted)
        {
            // Only the task id is decoded here. tempDB stays a string and is parsed with new
            // Guid(string) in the Guid overload.
            Guid taskGuid64 = new Guid(DecodeBase64GUID(taskGuid));
            // tempDB is already a GUID
            return ShowConversionRuleEditor(taskGuid64, tempDB, doConvert, createNewIfDeleted);            
        }

        /// <summary>
        /// 弹出规则编辑器
        /// </summary>
        /// <returns>返回数据类型错误码</returns>
        public int ShowConversionRuleEditor([In]Guid taskGuid, [In]string tempDB, [In, MarshalAs(UnmanagedType.U1)] bool doConvert, [In, MarshalAs(UnmanagedType.U1)] bool createNewIfDeleted)
        {
            
            if(EnsureClientConnected())
            {
                FeatureCommand cmd = new FeatureCommand();
                // The base mode is 2 when doConvert is true and 1 when it is false.
                uint theMode = (doConvert? 2u: 1u);
                // createNewIfDeleted ORs in bit 16 and leaves the low bits alone. With doConvert
                // and createNewIfDeleted both true, the mode is 2 | 0x10000 = 0x10002 (65538);
                // with createNewIfDeleted false it stays 2.
                uint theMode2 = createNewIfDeleted? theMode | 0x10000u: theMode;
                cmd.Mode = theMode2;
                cmd.TaskGuid = taskGuid;
                // tempDB has the same precondition as in SetFeature: it must be GUID text, or the
                // constructor throws before the command is sent.
                Guid tempDBGuid = new Guid(tempDB);
                cmd.TempDbGuid = tempDBGuid;
                NovapointClient.Instance.ProcessCommand(cmd);
                FeatureCommandResult cmdResult = (FeatureCommandResult)cmd.Result;
                return cmdResult.ErrorCode;
            }           
            return -1;
        }

        /// <summary>
        /// 删除任务结果内的所有要素
        /// </summary>
        /// <returns>返回数据类型错误码</returns>
        public int DeleteAllTaskResultFeature([In]string taskGuid64)
        {
            // The id is decoded before the connection check in the Guid overload, so a bad id
            // throws even when the client is offline.
            Guid taskGuid = new Guid(DecodeBase64GUID(taskGuid64));
            return DeleteAllTaskResultFeature(taskGuid);
        }

        /// <summary>
        /// 删除任务结果内的所有要素
        /// </summary>
        /// <returns>返回数据类型错误码</returns>
        public int DeleteAllTaskResultFeature([In]Guid taskGuid)
        {
            if(EnsureClientConnected())
            {
                FeatureCommand cmd = new FeatureCommand();
                // Only Mode 3 and TaskGuid are set. No temp DB, ids or query name narrow the
                // request.
                cmd.Mode = 3;
                cmd.TaskGuid = taskGuid;
                NovapointClient.Instance.ProcessCommand(cmd);
                FeatureCommandResult cmdResult = (FeatureCommandResult)cmd.Result;
                return cmdResult.ErrorCode;
            }
            return -1;
        }

        /// <summary>
        /// 将数据库中要素转换并保存到任务结果中,可以使用动态插入的插件
        /// </summary>
        /// <returns>返回数据类型错误码</returns>
        public int ConvertTempDbToActive([In]string taskGuid, [In]string tempDB, [In, MarshalAs(UnmanagedType.U1)] bool showCRE, [In, MarshalAs(UnmanagedType.U1)] bool createNewIfDeleted, [In]string pluginClassId)
        {
            // The task id is decoded, and the plugin class id is forwarded unchanged to the Guid
            // overload.
            Guid taskGuid64 = new Guid(DecodeBase64GUID(taskGuid));
            return ConvertTempDbToActive(taskGuid64, tempDB, showCRE, createNewIfDeleted, pluginClassId);
        }

        /// <summary>
        /// 将数据库中要素转换并保存到任务结果中,可以使用动态插入的插件
        /// </summary>
        /// <returns>返回数据类型错误码</returns>
        public int ConvertTempDbToActive([In]Guid taskGuid, [In]string tempDB, [In, MarshalAs(UnmanagedType.U1)] bool showCRE, [In, MarshalAs(UnmanagedType.U1)] bool createNewIfDeleted, [In]string pluginClassId)
        {
            if(EnsureClientConnected())
            {
                FeatureCommand cmd = new FeatureCommand();
                // When showCRE is true the base mode is 2, the same value ShowConversionRuleEditor
                // sends when doConvert is true; when false it is 4. With showCRE true, the two
                // requests differ only in Plugin.
                uint mode = showCRE ? 2u : 4u;
                // The flag is the same 0x10000 as in the editor method. With showCRE false and
                // createNewIfDeleted true, the mode is 4 | 0x10000 = 0x10004 (65540).
                uint theMode2 = createNewIfDeleted ? mode | 0x10000u : mode;
                cmd.Mode = theMode2;
                cmd.TaskGuid = taskGuid;
                Guid tempDBGuid = new Guid(tempDB);
                cmd.TempDbGuid = tempDBGuid;
                // pluginClassId is null when reached through either four-argument overload. It is
                // assigned as is; unlike the conversion file in the feature queries, null is not
                // swapped for String.Empty.
                cmd.Plugin = pluginClassId;

                NovapointClient.Instance.ProcessCommand(cmd);
                FeatureCommandResult cmdResult = (FeatureCommandResult)cmd.Result;
                return cmdResult.ErrorCode;
            }
            return -1;
        }

        /// <summary>
        /// 将数据库中要素转换并保存到任务结果中
        /// </summary>
        /// <returns>返回数据类型错误码</returns>
        public int ConvertTempDbToActive([In]string taskGuid, [In]string tempDB, [In, MarshalAs(UnmanagedType.U1)] bool showCRE, [In, MarshalAs(UnmanagedType.U1)] bool createNewIfDeleted)
        {
            Guid taskGuid64 = new Guid(DecodeBase64GUID(taskGuid));
            // The string task id is decoded, then the call is forwarded with a null plugin class
            // id.
            return ConvertTempDbToActive(taskGuid64, tempDB, showCRE, createNewIfDeleted, null);
        }

        /// <summary>
        /// 将数据库中要素转换并保存到任务结果中
        /// </summary>
        /// <returns>返回数据类型错误码</returns>
        public int ConvertTempDbToActive([In]Guid taskGuid, [In]string tempDB, [In, MarshalAs(UnmanagedType.U1)] bool showCRE, [In, MarshalAs(UnmanagedType.U1)] bool createNewIfDeleted)
        {
            // The call is forwarded with a null plugin class id, so Plugin ends up null on the
            // command.
            return ConvertTempDbToActive(taskGuid, tempDB, showCRE, createNewIfDeleted, null);
        }

        /// <summary>
        /// 获取转换要素对列表
        /// </summary>
        /// <returns>返回数据类型错误码</returns>
        public int GetRealWorldFeatureIdPairList([In]string taskGuid, ref List<KeyValuePair<string, string>> pairList)
        {
            // The task id is decoded before forwarding. pairList is passed on by ref, so the Guid
            // overload's assignment reaches the caller.
            Guid taskGuid64 = new Guid(DecodeBase64GUID(taskGuid));
            return GetRealWorldFeatureIdPairList(taskGuid64, ref pairList);
        }

        /// <summary>
        /// 获取转换要素对列表
        /// </summary>
        /// <returns>返回数据类型错误码</returns>
        public int GetRealWorldFeatureIdPairList([In]Guid taskGuid, ref List<KeyValuePair<string, string>> pairList)
        {
            if (EnsureClientConnected())
            {
                FeatureCommand cmd = new FeatureCommand();
                // Mode 5 sends only the task Guid and reads back pairs of feature id and
                // real-world id strings.
                cmd.Mode = 5;
                cmd.TaskGuid = taskGuid;
                NovapointClient.Instance.ProcessCommand(cmd);
                FeatureCommandResult cmdResult = (FeatureCommandResult)cmd.Result;                
                // pairList is replaced by the result list whatever the error code is. On the -1
                // path it is left untouched, because it is a ref parameter.
                pairList = cmdResult.FeatureIDRealWorldIdPairList;
                return cmdResult.ErrorCode;
            }
            return -1;
        }

        /// <summary>
        /// 删除Novapoint任务结果中的要素
        /// </summary>
        /// <returns>返回数据类型错误码</returns>
        public int DeleteFeatureByRealWorld([In]string taskGuid, List<string> realWorldIds)
        {
            Guid taskGuid64 = new Guid(DecodeBase64GUID(taskGuid));
            return DeleteFeatureByRealWorld(taskGuid64, realWorldIds);
        }

        /// <summary>
        /// 删除Novapoint任务结果中的要素
        /// </summary>
        /// <returns>返回数据类型错误码</returns>
        public int DeleteFeatureByRealWorld([In]Guid taskGuid, List<string> realWorldIds)
        {            
            if(EnsureClientConnected())
            {
                FeatureCommand cmd = new FeatureCommand();
                cmd.Mode = 6;
                cmd.TaskGuid = taskGuid;
                // The ids go into RealWorldObjIds2Del. DeleteFeatures fills the same field, so the
                // two deletions differ only in Mode, 6 here and 9 there.
                cmd.RealWorldObjIds2Del = realWorldIds;
                NovapointClient.Instance.ProcessCommand(cmd);
                FeatureCommandResult cmdResult = (FeatureCommandResult)cmd.Result;
                return cmdResult.ErrorCode;
            }           
            return -1;
        }

        /// <summary>
        /// 获取数据库中要素的属性
        /// </summary>
        /// <returns>返回数据类型错误码</returns>
        public int GetFeatures([In]string taskGuid, [In]string queryName, out Dictionary<string, List<KeyValuePair<string, string>>> features)
        {            
            // Unlike the forwarding overloads, this method decodes the task id only after the
            // connection check, so the disconnected path returns -1 without decoding.
            if (EnsureClientConnected())
            {
                FeatureCommand cmd = new FeatureCommand();
                cmd.Mode = 8;
                Guid taskGuid64 = new Guid(DecodeBase64GUID(taskGuid));
                cmd.TaskGuid = taskGuid64;
                cmd.QueryName = queryName;
                NovapointClient.Instance.ProcessCommand(cmd);
                FeatureCommandResult cmdResult = (FeatureCommandResult)cmd.Result;
                // Each key maps to its attribute list. The map is assigned whatever the error code
                // is, and features is set to null only on the disconnected path.
                features = cmdResult.FeatureAttributes;
                return cmdResult.ErrorCode;
            }
            features = null;            
            return -1;
        }

        /// <summary>
        /// 删除要素
        /// </summary>
        /// <returns>返回数据类型错误码</returns>
        public int DeleteFeatures ([In]string taskGuid, List<string> featureIds)
        {
            if(EnsureClientConnected())
            {
                FeatureCommand cmd = new FeatureCommand();
                // Mode 9 uses the same RealWorldObjIds2Del field as DeleteFeatureByRealWorld. The
                // task id is decoded inside the connected branch, as in GetFeatures.
                cmd.Mode = 9;
                Guid taskGuid64 = new Guid(DecodeBase64GUID(taskGuid));
                cmd.TaskGuid = taskGuid64;
                cmd.RealWorldObjIds2Del = featureIds;
                NovapointClient.Instance.ProcessCommand(cmd);
                FeatureCommandResult cmdResult = (FeatureCommandResult)cmd.Result;
                return cmdResult.ErrorCode;
            }
            return -1;
        }

        /// <summary>
        /// 从Temp DB获取要素属性
        /// </summary>
        /// <returns>返回数据类型错误码</returns>
        public int GetFeaturesContent([In]Guid taskGuid, [In]string queryName, [MarshalAs(UnmanagedType.U1)] bool useConversion,
                                        [MarshalAs(UnmanagedType.U1)] bool ignoreAttributes, 
                                        [MarshalAs(UnmanagedType.U1)]bool ignoreGeometry, 
                                        ref List<GetFeatureCommandResult.FeatureInfo> featureList)
        {
            // When not connected, the method returns -1 early and leaves the ref featureList as
            // the caller passed it.
            if(!EnsureClientConnected())
            {
                return -1;       
            }
            // This uses a separate command type that selects features by query name rather than by
            // object ids. The three boolean flags are forwarded as given.
            GetFeaturesContentCommand cmd = new GetFeaturesContentCommand();
            cmd.QueryName = queryName;
            cmd.TaskGuid = taskGuid;
            cmd.IgnoreGeometry = ignoreGeometry;
            cmd.IgnoreAttributes = ignoreAttributes;
            cmd.UseConversionFile = useConversion;
            NovapointClient.Instance.ProcessCommand(cmd);
            GetFeaturesContentCommandResult cmdResult =  cmd.Result;
            // featureList is overwritten with the result list regardless of ErrorCode, matching
            // the render-info queries.
            featureList = cmdResult.FeatureInfoList; 
            return cmdResult.ErrorCode;
        }

        /// <summary>
        /// 修改要素名称
        /// </summary>
        public int SetFeatureName([In] int in_objectID, [In] string newName)
        {
            if (!EnsureClientConnected())
            {
                return -1;
            }
            // No mode is set on this command type. Only the object id and the new name are sent,
            // and the error code is read directly from Result.
            SetFeatureNameCommand cmd = new SetFeatureNameCommand();
            cmd.ObjectId = in_objectID;
            cmd.NewName = newName;
            NovapointClient.Instance.ProcessCommand(cmd);
            return cmd.Result.ErrorCode;
        }

        /// <summary>
        /// 生成纹理任务
        /// </summary>
        public int CreateTextureTask([In]Guid parentGuid, [In]string taskName, [In]List<string> textureFiles, out Guid taskGuid, out Dictionary<string, string> textureUris)
        {
            // Both outs get defined values first: a default Guid and null. They keep these values
            // on the -1 path and on any non-zero error code.
            taskGuid = new Guid();
            textureUris = null;
            if (!EnsureClientConnected())
            {
                return -1;
            }
            TextureTaskCommand cmd = new TextureTaskCommand();
            cmd.Mode = 0;
            cmd.TaskGuid = parentGuid;
            cmd.TaskName = taskName;
            // textureFiles must not be null here. GetTextureUris and UpdateTextureFiles skip a
            // null list, but this method enumerates it directly.
            foreach (string file in textureFiles)
                cmd.TextureFiles.Add(file);
            NovapointClient.Instance.ProcessCommand(cmd);
            TextureTaskCommandResult result = cmd.Result;
            if (result.ErrorCode == 0)
            {
                // The new task's Guid is taken from the first child task type. If there are none,
                // taskGuid keeps its default even though ErrorCode is 0.
                if (result.ResultTaskType.ChildTaskTypes.Count > 0)
                {
                    taskGuid = result.ResultTaskType.ChildTaskTypes[0].GUID;
                }
                // textureUris is filled only on success and maps each texture file string to a URL
                // string.
                textureUris = result.TextureUrls;
            }
            return result.ErrorCode;
        }

        /// <summary>
        /// 查找纹理任务
        /// </summary>
        public int FindTextureTask([In]Guid parentGuid, out TaskType out_taskType)
        {
            if(!EnsureClientConnected())
            {
                out_taskType = null;
                return -1;
            }
            TextureTaskCommand cmd = new TextureTaskCommand();
            // Mode 4 sends only the parent Guid. The matching task type comes back in
            // ResultTaskType.
            cmd.Mode = 4;
            cmd.TaskGuid = parentGuid;
            NovapointClient.Instance.ProcessCommand(cmd);
            TextureTaskCommandResult result = cmd.Result;
            // out_taskType is set only when ErrorCode is 0. Any other code, like the disconnected
            // path, yields null.
            if (result.ErrorCode == 0)
            {
                out_taskType = result.ResultTaskType;
            }
            else
            {
                out_taskType = null;
            }
            return result.ErrorCode;
        }

        /// <summary>
        /// 获取纹理Uris
        /// </summary>
        public int GetTextureUris([In]Guid taskGuid, [In]List<string> textureFiles, out Dictionary<string, string> textureUris)
        {
            if (!EnsureClientConnected())
            {
                textureUris = null;
                return -1;
            }
            TextureTaskCommand cmd = new TextureTaskCommand();
            cmd.Mode = 3;
            cmd.TaskGuid = taskGuid;
            // A null textureFiles list is allowed: the request is then sent with no files added.
            if (null != textureFiles)
            {
                foreach (string file in textureFiles)
                    cmd.TextureFiles.Add(file);
            }
            NovapointClient.Instance.ProcessCommand(cmd);
            TextureTaskCommandResult result = cmd.Result;
            // textureUris is set only on ErrorCode 0 and is null otherwise, so callers can rely on
            // null to signal failure.
            if (result.ErrorCode == 0)
            {
                textureUris = result.TextureUrls;
            }
            else
            {
                textureUris = null;
            }
            return result.ErrorCode;
        }

        /// <summary>
        /// 更新纹理文件
        /// </summary>
        public int UpdateTextureFiles([In]Guid taskGuid, [In]List<string> textureFiles, out Dictionary<string, string> textureUris)
        {
            if (!EnsureClientConnected())
            {
                textureUris = null;
                return -1;
            }
            TextureTaskCommand cmd = new TextureTaskCommand();
            // The request has the same shape as GetTextureUris, including the null-list handling.
            // Only Mode 2 instead of 3 distinguishes it.
            cmd.Mode = 2;
            cmd.TaskGuid = taskGuid;
            if (null != textureFiles)
            {
                foreach (string file in textureFiles)
                    cmd.TextureFiles.Add(file);
            }
            NovapointClient.Instance.ProcessCommand(cmd);
            TextureTaskCommandResult result = cmd.Result;
            if (result.ErrorCode == 0)
            {
                textureUris = result.TextureUrls;
            }
            else
            {
                textureUris = null;
            }
            return result.ErrorCode;
        }

        /// <summary>
        /// 开始网元编辑Session
        /// </summary>
        /// <returns>返回数据类型错误码</returns>
        public int StartNetElementSession([In]string taskGuid)
        {
            if(EnsureClientConnected())
            {
                NetElementCommand cmd = new NetElementCommand();
                // SubCommand 0 is set on a NetElementCommand, which has a SubCommand field rather
                // than Mode.
                cmd.SubCommand = 0;
                // As in the string GetFeatureIdListWithSpatialInfor, the id goes through
                // SelectActiveTaskGUID, not DecodeBase64GUID, and only after the connection check.
                Guid taskGuid64 = new Guid(SelectActiveTaskGUID(taskGuid));
                cmd.TaskGuid = taskGuid64;
                NovapointClient.Instance.ProcessCommand(cmd);
                return cmd.Result.ErrorCode;
            }
            return  -1;
        }

        /// <summary>
        /// 开始网元编辑Session
        /// </summary>
        /// <returns>返回数据类型错误码</returns>
        public int StartNetElementSession([In]Guid taskGuid)
        {
            if (EnsureClientConnected())
            {
                NetElementCommand cmd = new NetElementCommand();
                cmd.SubCommand = 0;
                // The Guid is used as given, so this overload never calls SelectActiveTaskGUID.
                // Otherwise it sends the same SubCommand 0 request.
                cmd.TaskGuid = taskGuid;
                NovapointClient.Instance.ProcessCommand(cmd);
                return cmd.Result.ErrorCode;
            }
            return -1;
        }
    }
}
