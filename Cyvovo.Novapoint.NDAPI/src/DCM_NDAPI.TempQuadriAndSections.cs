/*
 * Forwards requests to a Novapoint service through command objects and copies the answers back to
 * the caller. Most methods first call EnsureClientConnected, fill a command, hand it to
 * NovapointClient.Instance.ProcessCommand, then copy the command's Result fields into out, ref or
 * pointer parameters and return Result.ErrorCode, or -1 when no connection is available. Task
 * identifiers given as strings are resolved through SelectActiveTaskGUID before being turned into
 * a Guid. OpenTempQuadri hands out the GUID string that GetBoundaryFromTempQuadri, CopyTempQuadri
 * and CloseTempQuadri later take as dbGuid64. Compare threshold values are fetched once and kept
 * in m_compare fields, with -1 in the length field marking "not loaded yet".
 */
using Cyvovo.Novapoint.Service;
using Cyvovo.Novapoint.Service.Geometry;
using Cyvovo.Novapoint.Service.Client;
using Cyvovo.Novapoint.Service.Commands;
using System.Collections.Generic;
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Linq;

namespace Cyvovo.Novapoint.NDAPI
{
    public partial class DCM_NDAPI
    {
        /// <summary>
        /// Turns an identifier string into a Guid in one of two ways. Null gives Guid.Empty.
        /// Strings of 32 or more characters are parsed as text, and a parse failure gives
        /// Guid.Empty. Shorter strings go through DecodeBase64GUID, and the result is handed to the
        /// Guid constructor. That second branch catches nothing, so an exception from either call
        /// reaches the caller.
        /// </summary>
        public static Guid ConvertNovapointIdToGuid(string base64)
        {
            Guid retVal = Guid.Empty;
            if (base64 != null)
            {
                // 32 is the length of the shortest textual GUID form, plain hex digits. The
                // hyphenated form has 36 characters and the braced form 38, so all of them take
                // this branch.
                if (base64.Length >= 32)
                {
                    //the new format
                    var tempGUID = new Guid();
                    // The value assigned to tempGUID above is discarded, because TryParse always
                    // writes the out parameter.
                    if (Guid.TryParse(base64, out tempGUID))
                        return tempGUID;
                    else
                        return Guid.Empty;
                }
                else
                {
                    //the old format
                    retVal = new Guid(DecodeBase64GUID(base64));
                }
            }
            return retVal;
        }

        /// <summary>
        /// Starts a temporary quadri session. The GUID string the service returns is the handle
        /// that the other temp quadri methods expect in dbGuid64. When no connection is available,
        /// dbGuid64 stays null and -1 is returned.
        /// </summary>
        public int OpenTempQuadri(out string dbGuid64)
        {
            int retVal = -1;
            dbGuid64 = null;

            if (EnsureClientConnected())
            {
                var command = new OpenTempQuadriCommand();
                NovapointClient.Instance.ProcessCommand(command);
                var result = command.Result;
                dbGuid64 = result.GUID;
                retVal = result.ErrorCode;
            }
            return retVal;
       }

        /// <summary>
        /// Ends the session named by dbGuid64 and returns the service's error code, or -1 when no
        /// connection is available.
        /// </summary>
        public int CloseTempQuadri(string dbGuid64)
        {
            int retVal = -1;

            if (EnsureClientConnected())
            {
               var command = new CloseTempQuadriCommand();
               command.GUID = dbGuid64;
               NovapointClient.Instance.ProcessCommand(command);
               retVal = command.Result.ErrorCode;
            }
            return retVal;
       }

        /// <summary>
        /// Asks the session dbGuid64 for the boundary at location. boundaryCurve is overwritten
        /// only when a connection exists; otherwise it keeps the caller's value. The feature ids
        /// are appended to the caller's list, not returned in a new one, so featureIds must not be
        /// null.
        /// </summary>
        public int GetBoundaryFromTempQuadri(string dbGuid64, in Cyvovo.Novapoint.Service.Point location, [In, Out] ref SurfaceBoundary boundaryCurve, [Out] List<long> featureIds) //Wrapper in C#
        {
            int retVal = -1;
            if (EnsureClientConnected())
            {
                var command = new GetBoundaryFromTempQuadriCommand();
                command.GUID = dbGuid64;
                command.Location = location;

                NovapointClient.Instance.ProcessCommand(command);
                var result = command.Result;
                retVal = result.ErrorCode;
                boundaryCurve = result.Boundary;
                // AddRange does not clear the list first, so ids from earlier calls stay ahead of
                // the new ones.
                featureIds.AddRange(result.FeatureIds);
            }
            return retVal;
        }

        /// <summary>
        /// Copies the session dbGuid64 into the task resolved from taskGUID64 and hands back the
        /// service's conversion set. conversionSet is null when no connection is available.
        /// </summary>
        public int CopyTempQuadri([In] string dbGuid64, [In] string taskGUID64, out Dictionary<int, Tuple<long, long, long>> conversionSet) //Wrapper in C#
        {
            int retVal = -1;
            conversionSet = null;
            if (EnsureClientConnected())
            {
               var command = new CopyTempQuadriCommand();
               command.GUID = dbGuid64;
               // The Guid constructor throws if SelectActiveTaskGUID returns something it can't
               // read, and that happens before any command is sent. The same step appears in most
               // task-based methods below.
               command.TaskGUID = new Guid(SelectActiveTaskGUID(taskGUID64));

               NovapointClient.Instance.ProcessCommand(command);

               var result = command.Result;
               conversionSet = result.ConversionSet;
               retVal = result.ErrorCode;
            }
            return retVal;
       }

        /// <summary>
        /// Fills the caller's section object from the service's long section result. The name, base
        /// line id and min/max points are assigned directly. Items is emptied and then rebuilt with
        /// one new DCM_ManagedSectionDataItem per result item, in result order. The result's
        /// SectionData is read whatever ErrorCode holds.
        /// </summary>
        public int GetLongSectionFeatures([In] string in_taskGuid64, [In, Out] ref DCM_ManagedSectionData in_out_sectionData) //Wrapper in C#
        {
            int retVal = -1;
            if (EnsureClientConnected())
            {
               var command = new GetLongSectionFeaturesCommand();
               command.TaskGUID = new Guid(SelectActiveTaskGUID(in_taskGuid64));

               NovapointClient.Instance.ProcessCommand(command);

               var result = command.Result;

               retVal = result.ErrorCode;
               in_out_sectionData.SectionName = result.SectionData.SectionName;
               in_out_sectionData.BaseLineID = result.SectionData.BaseLineID;
               in_out_sectionData.MinPoint = result.SectionData.MinPoint;
               in_out_sectionData.MaxPoint = result.SectionData.MaxPoint;
               // Clearing first means Items holds only this call's items, never a mix with earlier
               // contents.
               in_out_sectionData.Items.Clear();

               foreach (var item in result.SectionData.Items)
               {
                  var newItem = new DCM_ManagedSectionDataItem();
                  newItem.FeatureId = item.FeatureId;
                  newItem.DrawingRule = item.DrawingRule;
                  newItem.SectionPolygon = item.SectionPolygon;
                  newItem.SectionCurve = item.SectionCurve;
                  newItem.SectionPoint = item.SectionPoint;
                  in_out_sectionData.Items.Add(newItem);
               }
            }
            return retVal;
        }

        /// <summary>
        /// Rebuilds the caller's list with one DCM_ManagedSectionData per cross section in the
        /// result, each holding its own copied items. For example, a result with 3 sections of 2
        /// items each leaves a list of 3 entries with 2 items apiece. Earlier contents are removed
        /// first.
        /// </summary>
        public int GetCrossSectionFeatures([In] string taskGuid64, [In, Out] ref List<DCM_ManagedSectionData> in_out_sectionDataArray) //Wrapper in C#
        {
           int retVal = -1;
           if (EnsureClientConnected())
           {
               var command = new GetCrossSectionFeaturesCommand();
               command.TaskGUID = new Guid(SelectActiveTaskGUID(taskGuid64));

               NovapointClient.Instance.ProcessCommand(command);

               var result = command.Result;

               retVal = result.ErrorCode;
               in_out_sectionDataArray.Clear();

               foreach (var sectionData in result.SectionData)
               {
                   var newSectionData = new DCM_ManagedSectionData();

                   newSectionData.SectionName = sectionData.SectionName;
                   newSectionData.BaseLineID = sectionData.BaseLineID;
                   newSectionData.MinPoint = sectionData.MinPoint;
                   newSectionData.MaxPoint = sectionData.MaxPoint;

                   foreach (var item in sectionData.Items)
                   {
                      var newItem = new DCM_ManagedSectionDataItem();

                      newItem.FeatureId = item.FeatureId;
                      newItem.DrawingRule = item.DrawingRule;
                      newItem.SectionPolygon = item.SectionPolygon;
                      newItem.SectionCurve = item.SectionCurve;
                      newItem.SectionPoint = item.SectionPoint;

                      newSectionData.Items.Add(newItem);
                   }
                   
                   in_out_sectionDataArray.Add(newSectionData);
               }
            }
            return retVal;
        }

        /// <summary>
        /// Like GetCrossSectionFeatures, but the sections are computed on request. The stations,
        /// feature object ids, left and right offsets and forward and backward depths are passed to
        /// ComputeCrossSectionsCommand as given. The lists are assigned, not copied here. The
        /// output list is cleared and refilled in the same shape as GetCrossSectionFeatures.
        /// </summary>
        public int GetCrossSectionFeaturesAlongAlignment([In] string alignmentTaskGuid64, [In] List<double> stations, [In] List<string> featureObjectIds, double leftOffset, double rightOffset, double forwardDepth, double backwardDepth, [In, Out] ref List<DCM_ManagedSectionData> in_out_sectionDataArray) //Wrapper in C#
        {
            int retVal = -1;
            if (EnsureClientConnected())
            {
                var command = new ComputeCrossSectionsCommand();
                command.TaskGUID = new Guid(SelectActiveTaskGUID(alignmentTaskGuid64));
                command.Stations = stations;
                command.ObjectIds = featureObjectIds;
                command.LeftOffset = leftOffset;
                command.RightOffset = rightOffset;
                command.ForwardDepth = forwardDepth;
                command.BackwardDepth = backwardDepth;

                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;

                retVal = result.ErrorCode;
                in_out_sectionDataArray.Clear();

                foreach (var sectionData in result.SectionData)
                {
                    var newSectionData = new DCM_ManagedSectionData();

                    newSectionData.SectionName = sectionData.SectionName;
                    newSectionData.BaseLineID = sectionData.BaseLineID;
                    newSectionData.MinPoint = sectionData.MinPoint;
                    newSectionData.MaxPoint = sectionData.MaxPoint;

                    foreach (var item in sectionData.Items)
                    {
                        var newItem = new DCM_ManagedSectionDataItem();

                        newItem.FeatureId = item.FeatureId;
                        newItem.DrawingRule = item.DrawingRule;
                        newItem.SectionPolygon = item.SectionPolygon;
                        newItem.SectionCurve = item.SectionCurve;
                        newItem.SectionPoint = item.SectionPoint;

                        newSectionData.Items.Add(newItem);
                    }

                    in_out_sectionDataArray.Add(newSectionData);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Sends the caller's feature list as command.Features and then replaces the caller's
        /// variable with result.Features. Afterwards it may refer to a different list object. When
        /// no connection is available the reference is left unchanged.
        /// </summary>
        public int CreateSurfaceAssociations([In] string taskGuid64, [In, Out] ref List<int> in_out_features) //Wrapper in C#
        {
            int retVal = -1;

           if (EnsureClientConnected())
           {
               var command = new CreateSurfaceAssociationsCommand();
               command.TaskGUID = new Guid(SelectActiveTaskGUID(taskGuid64));
               command.Features = in_out_features;

               NovapointClient.Instance.ProcessCommand(command);

               var result = command.Result;

               retVal = result.ErrorCode;
               in_out_features = result.Features;
            }
            return retVal;
        }

        /// <summary>
        /// Sends the curve ids to the resolved task and returns the surface ids the service
        /// reports. out_surfaces is null when no connection is available.
        /// </summary>
        public int UpdateAssociationsFromCurves([In] string taskGuid64, [In] List<int> in_curves, out List<int> out_surfaces)
        {
           int retVal = -1;
           out_surfaces = null;
           if (EnsureClientConnected())
           {
               var command = new UpdateAssociationsFromCurvesCommand();
               command.TaskGUID = new Guid(SelectActiveTaskGUID(taskGuid64));
               command.Curves = in_curves;

               NovapointClient.Instance.ProcessCommand(command);

               var result = command.Result;

               retVal = result.ErrorCode;
               out_surfaces = result.Surfaces;
           }
           return retVal;
        }

        /// <summary>
        /// Sets the lock state of the resolved task. bLock true requests locking and false
        /// unlocking, sent as command.Lock.
        /// </summary>
        public int LockTask([In] string taskGuid64, [In] bool bLock)
        {
            int retVal = -1;

            if (EnsureClientConnected())
            {
               var command = new LockTaskCommand();
               command.TaskGUID = new Guid(SelectActiveTaskGUID(taskGuid64));
               command.Lock = bLock;

               NovapointClient.Instance.ProcessCommand(command);

               retVal = command.Result.ErrorCode;
            }
            return retVal;
        }

        /// <summary>
        /// Writes the task's lock state through bLock, which must point to writable memory. When no
        /// connection is available, the pointed-to value is left untouched and -1 is returned.
        /// </summary>
        public unsafe int TaskIsLocked([In] string taskGuid64, bool *bLock)
        {
            int retVal = -1;

            if (EnsureClientConnected())
            {
               var command = new TaskIsLockedCommand();
               command.TaskGUID = new Guid(SelectActiveTaskGUID(taskGuid64));

               NovapointClient.Instance.ProcessCommand(command);

               var result = command.Result;

               *bLock = result.Lock;
               retVal = result.ErrorCode;
            }
            return retVal;
        }

        /// <summary>
        /// Replaces the contents of featureTypeList with the (int, string) pairs the service finds
        /// for query in the resolved task, in the order the result enumerates them. The list object
        /// itself is kept.
        /// </summary>
        public int GetFeatureTypesInQuery([In] string taskGuid64, [In] string query, [In, Out] ref List<KeyValuePair<int, string>> featureTypeList)
        {
            int retVal = -1;
            if (EnsureClientConnected())
            {
                var command = new GetFeatureTypesInQueryCommand();
                command.TaskGUID = new Guid(SelectActiveTaskGUID(taskGuid64));
                command.TaskQuery = query;

                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;
                retVal = result.ErrorCode;
                featureTypeList.Clear();
                foreach (var item in result.FeatureTypeList)
                {
                   featureTypeList.Add(item);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Sends a BatchUpdateCommand with IsBegin true. EndBatchUpdate differs only in sending
        /// false, so the pair gives the service a start and an end marker. Neither method returns a
        /// value, so a failure or a missing connection is not reported.
        /// </summary>
        public void BeginBatchUpdate()
        {
            if (EnsureClientConnected())
            {
                var command = new BatchUpdateCommand();
                command.IsBegin = true;
                NovapointClient.Instance.ProcessCommand(command);
            }
        }

        /// <summary>
        /// The closing counterpart of BeginBatchUpdate: the same command with IsBegin false.
        /// </summary>
        public void EndBatchUpdate()
        {
            if (EnsureClientConnected())
            {
                var command = new BatchUpdateCommand();
                command.IsBegin = false;
                NovapointClient.Instance.ProcessCommand(command);
            }
        }

        /// <summary>
        /// Writes the service's count of invalid features through out_invalidFeatures. The pointer
        /// is written only when a connection exists.
        /// </summary>
        public unsafe int ValidateProject(int *out_invalidFeatures)
        {
            int retVal = -1;
            if (EnsureClientConnected())
            {
                var command = new ValidateProjectCommand();
                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;
                *out_invalidFeatures = result.InvalidFeatures;
                retVal = result.ErrorCode;
            }
            return retVal;
        }

        /// <summary>
        /// Reads or writes a task's execution time stamp. timeStamp must hold a DateTime, because
        /// the cast runs even when setTimeStamp is false and throws InvalidCastException for any
        /// other value type. After the call, timeStamp is replaced with the time stamp the service
        /// returns.
        /// </summary>
        public int TaskExecutionTimeStamp([In] string taskGuid64, ref ValueType timeStamp, bool setTimeStamp)
        {
            int retVal = -1;

            if (EnsureClientConnected())
            {
               var command = new TaskExecutionTimeStampCommand();
               command.TaskGUID = new Guid(SelectActiveTaskGUID(taskGuid64));
               command.TimeStamp = (DateTime)timeStamp;
               command.SetTimeStamp = setTimeStamp;
               NovapointClient.Instance.ProcessCommand(command);

               var result = command.Result;
               var timeStampResult = result.TimeStamp;
               timeStamp = timeStampResult;
               retVal = result.ErrorCode;
            }
            return retVal;
        }

        /// <summary>
        /// Loads the four compare thresholds from the service only while m_compareLengthThreshold
        /// still equals -1. After that, the cached fields are returned without any command. For
        /// example, if the first call receives a length threshold of 0.5, later calls write 0.5
        /// straight from the field. If there is no connection and nothing is cached, the pointers
        /// receive whatever the fields currently hold. If the service itself reports -1 as the
        /// length, the next call fetches again.
        /// </summary>
        public unsafe void GetCompareThresholdValues(double *out_lengthThreshold, double *out_coordinateThreshold, double *out_heightThreshold, double *out_defaultLength)
        {
            if (-1 == m_compareLengthThreshold && EnsureClientConnected())
            {
                var command = new GetCompareThresholdValuesCommand();
                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;

                m_compareLengthThreshold = result.CompareLengthThreshold;
                m_compareCoordinateThreshold = result.CompareCoordinateThreshold;
                m_compareHeightThreshold = result.CompareHeightThreshold;
                m_compareDefaultLength = result.CompareDefaultLength;
            }

            *out_lengthThreshold = m_compareLengthThreshold;
            *out_coordinateThreshold = m_compareCoordinateThreshold;
            *out_heightThreshold = m_compareHeightThreshold;
            *out_defaultLength = m_compareDefaultLength;
        }

        /// <summary>
        /// Reads the mode through the pointer, sends it with the resolved task and the caller's
        /// section info, then replaces in_out_info with the info the service returns. Unlike the
        /// other methods, it returns the error code directly, and -1 when no connection is
        /// available.
        /// </summary>
        public unsafe int LongSectionPresentationTask([In] int *mode, [In] string taskGuid64, [In, Out] ref LongSectionInfo in_out_info)
        {
            if (EnsureClientConnected())
            {
                var command = new LongSectionPresentationTaskCommand();
                command.Mode = *mode;
                command.TaskGUID = new Guid(SelectActiveTaskGUID(taskGuid64));
                command.SectionInfo = in_out_info;

                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;

                in_out_info = result.SectionInfo;
                return result.ErrorCode;
            }
            return -1;
        }


        /// <summary>
        /// Fetches features by encoded object id. Mode 2 sends the ids as a list, render info is
        /// switched off and extractGeo decides whether geometry comes back. featureList is replaced
        /// by the result's list only when a connection exists. A null encodedObjIDs throws at
        /// ToArray.
        /// </summary>
        public int GetFeature([In] string userConversionFile, [In] string taskGuid64, [In] List<string> encodedObjIDs, bool extractGeo, ref List<GetFeatureCommandResult.FeatureInfo> featureList) //Wrapper in C#
        {
            int retVal = -1;
            if (EnsureClientConnected())
            {
                var command = new GetFeatureCommand();
                
                // A null or empty task string is sent as Guid.Empty instead of going through
                // SelectActiveTaskGUID and the Guid constructor. The other GetFeature overloads do
                // the same.
                if (String.IsNullOrEmpty(taskGuid64))
                    command.TaskGUID = Guid.Empty;
                else
                    command.TaskGUID = new Guid(SelectActiveTaskGUID(taskGuid64));

                command.Mode = 2; //as object list
                command.EncodedObjectIds = encodedObjIDs.ToArray();
                // A null conversion file name is sent as String.Empty, so the command never
                // carries null here.
                if(null == userConversionFile)
                    command.UserConversionFile = String.Empty;
                else
                    command.UserConversionFile = userConversionFile;

                command.ExtractRenderInfo = false;
                command.ExtractGeometry = extractGeo;

                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;
                featureList = result.FeatureInfoList;

                retVal = result.ErrorCode;
            }

            return retVal;
        }

        /// <summary>
        /// Same as the encoded-id overload, but the integer ids go to command.ObjectIds instead of
        /// EncodedObjectIds.
        /// </summary>
        public int GetFeature([In] string userConversionFile, [In] string taskGuid64, [In] List<int> objectIDs, bool extractGeo, ref List<GetFeatureCommandResult.FeatureInfo> featureList) //Wrapper in C#
        {
            int retVal = -1;
            if (EnsureClientConnected())
            {
               var command = new GetFeatureCommand();
                
               if (String.IsNullOrEmpty(taskGuid64))
                   command.TaskGUID = Guid.Empty;
               else
                  command.TaskGUID = new Guid(SelectActiveTaskGUID(taskGuid64));

               command.Mode = 2; //as object list
               command.ObjectIds = objectIDs.ToArray();
               if(null == userConversionFile)
                   command.UserConversionFile = String.Empty;
               else
                   command.UserConversionFile = userConversionFile;

               command.ExtractRenderInfo = false;
               command.ExtractGeometry = extractGeo;

               NovapointClient.Instance.ProcessCommand(command);

               var result = command.Result;
               featureList = result.FeatureInfoList;

               retVal = result.ErrorCode;
            }

            return retVal;
        }

        /// <summary>
        /// Single-object form of the encoded-id lookup. The id is wrapped in a one-element array,
        /// and only the first returned feature is used. attributes and geom stay null when no
        /// connection is available or the result list is empty.
        /// </summary>
        public int GetFeature([In] string userConversionFile, [In] string taskGuid64, [In] string encodedObjID, bool extractGeo, out List<KeyValuePair<string, string>> attributes, out Geometry geom) //Wrapper in C#
        {
            int retVal = -1;
            attributes = null;
            geom = null;
            
            if (EnsureClientConnected())
            {
               var command = new GetFeatureCommand();
                
               if (String.IsNullOrEmpty(taskGuid64))
                  command.TaskGUID = Guid.Empty;
               else
                  command.TaskGUID = new Guid(SelectActiveTaskGUID(taskGuid64));

               command.Mode = 2; //as object list
               command.EncodedObjectIds = new string[]{encodedObjID};
               if(null == userConversionFile)
                   command.UserConversionFile = String.Empty;
               else
                   command.UserConversionFile = userConversionFile;

               command.ExtractRenderInfo = false;
               command.ExtractGeometry = extractGeo;

               NovapointClient.Instance.ProcessCommand(command);

               var result = command.Result;
               var featureList = result.FeatureInfoList;
               // Without this check an empty result would throw on index 0. Any entries after the
               // first are ignored.
               if (featureList.Count > 0)
               {
                  attributes = featureList[0].Attributes;
                  geom = featureList[0].Geom;
               }
               retVal = result.ErrorCode;
            }

            return retVal;
        }

        /// <summary>
        /// Single-object form using an integer object id. The rest behaves like the encoded-id
        /// single-object overload.
        /// </summary>
        public int GetFeature([In] string userConversionFile, [In] string taskGuid64, [In] int objectID, bool extractGeo, out List<KeyValuePair<string, string>> attributes, out Geometry geom) //Wrapper in C#
        {
            int retVal = -1;
            attributes = null;
            geom = null;
            
            if (EnsureClientConnected())
            {
               var command = new GetFeatureCommand();
                
               if (String.IsNullOrEmpty(taskGuid64))
                  command.TaskGUID = Guid.Empty;
               else
                  command.TaskGUID = new Guid(SelectActiveTaskGUID(taskGuid64));

               command.Mode = 2; //as object list
               command.ObjectIds = new int[]{objectID};
               if(null == userConversionFile)
                   command.UserConversionFile = String.Empty;
               else
                   command.UserConversionFile = userConversionFile;

               command.ExtractRenderInfo = false;
               command.ExtractGeometry = extractGeo;

               NovapointClient.Instance.ProcessCommand(command);

               var result = command.Result;
               var featureList = result.FeatureInfoList;
               if (featureList.Count > 0)
               {
                  attributes = featureList[0].Attributes;
                  geom = featureList[0].Geom;
               }
               retVal = result.ErrorCode;
            }

            return retVal;
        }

        /// <summary>
        /// Variant that takes the task as a Guid and sends it unchanged, without
        /// SelectActiveTaskGUID, so Guid.Empty is passed through as is. It requests render info and
        /// forwards the surface-to-TIN and skip-geometry-without-Z flags. featureList is replaced
        /// by the result list only when a connection exists.
        /// </summary>
        public int GetFeatureWithRenderInfo([In] string userConversionFile, [In] Guid taskGuid64, [In] List<string> encodedObjIDs, bool extractGeo, bool ignoreGeoWithoutZ, bool convertSurface2Tin, ref List<GetFeatureCommandResult.FeatureInfo> featureList) //Wrapper in C#
        {

            int retVal = -1;
            if (EnsureClientConnected())
            {
                var command = new GetFeatureCommand();
                
                command.TaskGUID = taskGuid64; //assume its treated as alignment
                command.Mode = 2; //as object list
                command.EncodedObjectIds = encodedObjIDs.ToArray();
                if(null == userConversionFile)
                    command.UserConversionFile = String.Empty;
                else
                    command.UserConversionFile = userConversionFile;

                command.ExtractRenderInfo = true;
                command.ExtractGeometry = extractGeo;
                command.ConvertSurfaceToTin = convertSurface2Tin;
                command.IgnoreGeometryWithouZValue = ignoreGeoWithoutZ;
                
                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;
                featureList = result.FeatureInfoList;

                retVal = result.ErrorCode;
            }

            return retVal;
        }
    }
}
