/*
 * Exposes Novapoint task operations as int-returning calls on the partial DCM_NDAPI class. Each
 * call builds a command object, sends it through the shared NovapointClient.Instance, then copies
 * fields from command.Result into its out parameters. Each method, directly or through a one-line
 * delegate, first calls EnsureClientConnected and returns -1 without sending anything when that
 * yields false. Task ids from callers pass through SelectActiveTaskGUID or DecodeBase64GUID before
 * use, and ids handed back mostly pass through EncodeBase64GUID. How result codes are translated
 * depends on the method: some return the service code unchanged, some treat 1 as success, and the
 * attachment calls map selected codes to -2 and -3.
 */
using Cyvovo.Novapoint.Service;
using Cyvovo.Novapoint.Service.Client;
using Cyvovo.Novapoint.Service.Commands;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Cyvovo.Novapoint.NDAPI
{
    public partial class DCM_NDAPI
    {
        /// <summary>
        /// Returns the command's ErrorCode unchanged, so what counts as success follows that
        /// command's own convention; -1 comes only from a failed client check.
        /// </summary>
        public int SendCurvesToTask(string taskGUID, List<Polyline> curves)
        {
            int res = -1;

            if (EnsureClientConnected())
            {
                var command = new SendCurvesToTaskDefinitionCommand();
                // new Guid(string) throws when the value from SelectActiveTaskGUID is null or not
                // a GUID string, so a bad id surfaces here as an exception rather than an error
                // code; the same holds wherever a command GUID is built this way below.
                command.TaskGUID = new Guid(SelectActiveTaskGUID(taskGUID));
                command.Curves = curves;
                
                // Result is read only after ProcessCommand returns, so every method here depends
                // on ProcessCommand having filled command.Result before its fields are used.
                NovapointClient.Instance.ProcessCommand(command);
                res = command.Result.ErrorCode;
            }

            return res;
        }

        /// <summary>
        /// taskPerformerVerb is forwarded with no range check, and the raw service ErrorCode is
        /// returned.
        /// </summary>
        public int RunTask(string taskGUID, int taskPerformerVerb)
        {
            int res = -1;

            if (EnsureClientConnected())
            {
                var command = new RunTaskDefinitionCommand();
                command.TaskGUID = new Guid(SelectActiveTaskGUID(taskGUID));
                command.TaskPerformerVerb = taskPerformerVerb;
                
                NovapointClient.Instance.ProcessCommand(command);
                res = command.Result.ErrorCode;
            }

            return res;
        }

        public int GetTaskResult(string taskGUID, out List<SurfaceBoundary> out_surfaceBoundaries)
        {
            int res = -1;
            out_surfaceBoundaries = null;

            if (EnsureClientConnected())
            {
                var command = new GetResultFromTaskDefinitionCommand();
                command.TaskGUID = new Guid(SelectActiveTaskGUID(taskGUID));
                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;
                res = result.ErrorCode;
                // For this command 0 is the success code: out_surfaceBoundaries is assigned only
                // when ErrorCode is 0, and stays null for any other code or when the client check
                // fails.
                if (0 == res)
                {
                    out_surfaceBoundaries = result.SurfaceBoundaries;
                }
            }

            return res;
        }

        public int SendToQuadri(string filename, out string out_taskGUID)
        {
            int res = -1;
            out_taskGUID = "";

            if (EnsureClientConnected())
            {
                var command = new SendDwgToQuadriCommand();
                command.Filename = filename;

                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;
                res = result.ErrorCode;

                // out_taskGUID is filled from the result even when ErrorCode reports a failure,
                // and it is the plain ToString form, not passed through EncodeBase64GUID as in
                // CreateTaskFromDefaultTemplate.
                out_taskGUID = result.TaskGUID.ToString();

            }

            return res;
        }

        public int GetQuadriModel(out string out_path, out string out_modelName)
        {
            int res = -1;
            out_path = null;
            out_modelName = null;

            if (EnsureClientConnected())
            {
                var command = new GetQuadriModelCommand();

                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;
                res = result.ErrorCode;

                // The returned path always ends with a separator, e.g. C:\Models becomes
                // C:\Models\ on Windows; a null QuadriModelPath concatenates to the separator
                // alone. Both outs are set whatever ErrorCode holds.
                out_path = result.QuadriModelPath + System.IO.Path.DirectorySeparatorChar;
                out_modelName = result.QuadriModelName;
            }

            return res;
        }
         
        public int GetNpBinder(out string out_path, out string out_binderName)
        {
            int res = -1;
            out_path = null;
            out_binderName = null;

            if (EnsureClientConnected())
            {
                var command = new GetNpBinderCommand();

                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;
                res = result.ErrorCode;

                // Same shape as GetQuadriModel: the binder path gets a trailing separator, and
                // both outs are set regardless of ErrorCode.
                out_path = result.BinderPath + System.IO.Path.DirectorySeparatorChar;
                out_binderName = result.BinderName;
            }

            return res;
        }

        /// <summary>
        /// out_indexOfTheCenterLine is a ref parameter, so it keeps the caller's value when the
        /// client check fails; otherwise it is overwritten with the position of CenterLineTaskGuid
        /// in AlignmentTaskGUIDList, even when ErrorCode reports a failure.
        /// </summary>
        public int GetTaskDesignCurveTasktIDs(string taskGUID, out List<string> out_alignmentTaskGUIDs, ref int out_indexOfTheCenterLine)

        {
            int res = -1;
            out_alignmentTaskGUIDs = null;

            if (EnsureClientConnected())
            {
                var command = new GetAlignmentObjectIdsCommand();

                command.TaskGUID = new Guid(SelectActiveTaskGUID(taskGUID));

                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;
                res = result.ErrorCode;

                // set out parameters
                out_indexOfTheCenterLine = result.AlignmentTaskGUIDList.IndexOf(result.CenterLineTaskGuid);

                // Encoded ids keep the order of AlignmentTaskGUIDList, so the index above still
                // points at the centre line: for [A, B, C] with centre B the index is 1 and
                // out_alignmentTaskGUIDs[1] is the encoded B. SaveTaskDesignCurveTasktIDs takes
                // this list and index back and decodes each entry.
                out_alignmentTaskGUIDs = new List<string>();

                foreach (var taskGUIDn in result.AlignmentTaskGUIDList)
                {
                    out_alignmentTaskGUIDs.Add(EncodeBase64GUID(taskGUIDn));
                }
            }

            return res;
        }

        public int GetFeatureName(string featureObjectID, out string out_featureName, out string out_featureTypeName)
        {
            int res = -1;
            out_featureName = null;
            out_featureTypeName = null;

            if (EnsureClientConnected())
            {
                var command = new GetObjectNameIdCommand();

                command.ObjectId = featureObjectID;

                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;
                // Only ErrorCode 1 counts as success for this command; any other code, 0 included,
                // returns -2 and leaves both outs null.
                if (1 ==  result.ErrorCode)
                {
                    out_featureName = result.Name;
                    out_featureTypeName = result.ObjectTypeName;
                    res = 0;
                }
                else
                {
                    res = -2;
                }
            }

            return res;
        }
        
        public int CreateTaskFeature(string taskGUID, int featureTypeID, string featureName, out string out_objectID)
        {
            int res = -1;
            out_objectID = null;

            if (EnsureClientConnected())
            {
                var command = new CreateFeatureCommand();

                command.FeatureTypeId = featureTypeID;
                command.Name = featureName;
                command.TaskGUID = new Guid(SelectActiveTaskGUID(taskGUID));

                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;
                // out_objectID is copied before the code is checked, so it holds whatever ObjectId
                // the result carries even when -2 is returned; 1 maps to 0 and anything else to
                // -2.
                out_objectID = result.ObjectId;
                res = 1 == result.ErrorCode ? 0 : -2;
            }

            return res;
        }

        public int SaveTaskDesignCurveTasktIDs(string taskGUID, List<string> alignmentTaskGUIDs, int indexOfTheCenterLine)
        {
            int res = -1;

            if (EnsureClientConnected())
            {
                var command = new SaveAlignmentObjectIdsCommand();

                command.TaskGuid = new Guid(SelectActiveTaskGUID(taskGUID));
                // indexOfTheCenterLine must be a valid index into alignmentTaskGUIDs, or the list
                // indexer throws ArgumentOutOfRangeException before any command is sent. For [X,
                // Y] with index 1, CenterLineTaskGuid is the decoded Y and the list sent is the
                // decoded X then the decoded Y.
                command.CenterLineTaskGuid = DecodeBase64GUID(alignmentTaskGUIDs[indexOfTheCenterLine]);

                var list = new List<string>();

                foreach (var taskGUIDn in alignmentTaskGUIDs)
                {
                    list.Add(DecodeBase64GUID(taskGUIDn));
                }

                command.AlignmentTaskGUIDList = list;

                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;
                // ErrorCode 1 maps to 0 and every other code to -2.
                res = 1 == result.ErrorCode ? 0 : -2;
            }

            return res;
        }

        public int GetTaskResultObjectIDs(string taskGUID, out List<string> out_objectIDs)
        {
            int res = -1;
            out_objectIDs = null;

            if (EnsureClientConnected())
            {
                var command = new GetResultObjectIdsCommand();
                
                command.TaskGUID = new Guid(SelectActiveTaskGUID(taskGUID));

                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;
                
                // out_objectIDs takes the result list even when -2 is returned; ErrorCode 1 maps
                // to 0.
                out_objectIDs = result.ObjectIdList;
                res = 1 == result.ErrorCode ? 0 : -2;
            }

            return res;
        }

        public int GetTaskFeatureTypeID(string taskGUID, out int out_featureTypeID)
        {
            int res = -1;
            out_featureTypeID = 0;

            if (EnsureClientConnected())
            {
                var command = new GetTaskDefinitionFeatureTypeIdCommand();

                command.TaskGUID = new Guid(SelectActiveTaskGUID(taskGUID));

                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;

                // out_featureTypeID stays 0 unless ErrorCode is 1; every other code gives -2.
                if (1 == result.ErrorCode)
                {
                    out_featureTypeID = result.FeatureTypeId;
                    res = 0;
                }
                else
                {
                    res = -2;
                }
            }

            return res;
        }

        public int SetMostRecentlyUsedTask(string taskGUID)
        {
            int res = -1;

            if (EnsureClientConnected())
            {
                var command = new SetMostRecentlyUsedTaskDefinitionCommand();
                command.TaskGUID = new Guid(SelectActiveTaskGUID(taskGUID));
                NovapointClient.Instance.ProcessCommand(command);
                // Returns the raw service ErrorCode with no translation.
                res = command.Result.ErrorCode;
            }
            return res;
        }

        public int GetTaskConnectedTaskIDs(string taskGUID, string queryName, out List<string> out_connectedTaskGUIDs) 
        {
            int res = -1;
            out_connectedTaskGUIDs = null;

            if (EnsureClientConnected())
            {
                var command = new GetConnectedTasksCommand();

                command.TaskGUID = new Guid(SelectActiveTaskGUID(taskGUID));
                command.QueryName = queryName;

                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;

                out_connectedTaskGUIDs = new List<string>();

                foreach (var taskGUIDn in result.TaskGUIDList)
                {
                    // Null or empty entries in TaskGUIDList are dropped before encoding, so the
                    // out list can be shorter than the service list: [A, "", B] yields two encoded
                    // ids.
                    if (!string.IsNullOrEmpty(taskGUIDn))
                    {
                        out_connectedTaskGUIDs.Add(EncodeBase64GUID(taskGUIDn));
                    }
                }
                // The raw service ErrorCode is returned; the out list is built whatever its value.
                res = result.ErrorCode;
            }

            return res;
        }

        public int SetTaskConnectedTaskIDs(string taskGUID, string queryName, List<string> connectedTaskGUIDs)
        {
            int res = -1;
            if (EnsureClientConnected())
            {
                var command = new SetConnectedTasksCommand();

                command.TaskGUID = new Guid(SelectActiveTaskGUID(taskGUID));
                command.QueryName = queryName;
                
                var list = new List<string>();

                // Each caller id is passed through DecodeBase64GUID, matching
                // GetTaskConnectedTaskIDs, which hands ids out through EncodeBase64GUID. A null
                // connectedTaskGUIDs throws in the foreach before any command is sent.
                foreach (var taskGUIDn in connectedTaskGUIDs)
                {
                    list.Add(DecodeBase64GUID(taskGUIDn));
                }

                command.TaskGUIDList = list;

                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;

                res = result.ErrorCode;
            }

            return res;
        }

        public int SetTaskQueryObjectIDs(string taskGUID, string queryName, List<string> objectIDs)
        {
            int res = -1;
            if (EnsureClientConnected())
            {
                var command = new SetQueryObjectIdsCommand();

                command.TaskGUID = new Guid(SelectActiveTaskGUID(taskGUID));
                command.QueryName = queryName;
                command.ObjectIdList = objectIDs;

                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;
                res = result.ErrorCode;
                // The first assignment keeps the service code and this line rewrites only 1 to 0,
                // so both 0 and 1 end as 0 and every other code passes through: 1 gives 0, -7
                // gives -7.
                res = 1 == result.ErrorCode ? 0 : res;
            }

            return res;
        }

        public int UpdateTaskQueryObjectIDs(string taskGUID, string queryName, List<string> objectIDs, bool remove)
        {
            int res = -1;
            if (EnsureClientConnected())
            {
                var command = new UpdateQueryObjectIdsCommand();

                command.TaskGUID = new Guid(SelectActiveTaskGUID(taskGUID));
                command.QueryName = queryName;
                // objectIDs and remove are handed to the command as given; the code translation
                // matches SetTaskQueryObjectIDs, with 1 rewritten to 0.
                command.ObjectIdList = objectIDs;
                command.Remove = remove;

                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;
                res = result.ErrorCode;
                res = 1 == result.ErrorCode ? 0 : res;
            }

            return res;
        }

        public int GetTaskQueryObjectIDs(string taskGUID, string queryName, out List<string> out_objectIDs)
        {
            int res = -1;
            out_objectIDs = null;

            if (EnsureClientConnected())
            {
                var command = new GetQueryObjectIdsCommand();

                command.TaskGUID = new Guid(SelectActiveTaskGUID(taskGUID));
                command.QueryName = queryName;

                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;
                res = result.ErrorCode;
                // out_objectIDs is set from the result whatever the code; 1 and 0 both end as 0,
                // as in the setters.
                out_objectIDs = result.ObjectIdList;

                res = 1 == result.ErrorCode ? 0 : res;
            }

            return res;
        }
        
        public int SetTaskQueryTaskIDs(string taskGUID, string queryName, List<string> taskIDs)
        {
            int res = -1;
            if (EnsureClientConnected())
            {
                // Uses the same command type as SetTaskQueryObjectIDs but fills TaskIdList instead
                // of ObjectIdList.
                var command = new SetQueryObjectIdsCommand();

                command.TaskGUID = new Guid(SelectActiveTaskGUID(taskGUID));
                command.QueryName = queryName;
                foreach (var taskGUIDn in taskIDs)
                {
                    // Each id goes through SelectActiveTaskGUID and is added as a string, not a
                    // Guid. TaskIdList is appended to, so it must already exist on a freshly
                    // created command.
                    command.TaskIdList.Add(SelectActiveTaskGUID(taskGUIDn));
                }

                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;
                res = result.ErrorCode;
                res = 1 == result.ErrorCode ? 0 : res;
            }

            return res;
        }

        public int UpdateTaskQueryTaskIDs(string taskGUID, string queryName, List<string> taskIDs, bool remove)
        {
            int res = -1;
            if (EnsureClientConnected())
            {
                var command = new UpdateQueryObjectIdsCommand();

                command.TaskGUID = new Guid(SelectActiveTaskGUID(taskGUID));
                command.QueryName = queryName;
                foreach (var taskGUIDn in taskIDs)
                { 
                    // Same per-id handling as SetTaskQueryTaskIDs, with the remove flag forwarded
                    // unchanged.
                    command.TaskIdList.Add(SelectActiveTaskGUID(taskGUIDn));
                }
                command.Remove = remove;

                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;
                res = result.ErrorCode;
                res = 1 == result.ErrorCode ? 0 : res;
            }

            return res;
        }

        public int GetTaskQueryTaskIDs(string taskGUID, string queryName, out List<string> out_taskIDs)
        {
            int res = -1;
            out_taskIDs = null;

            if (EnsureClientConnected())
            {
                var command = new GetQueryObjectIdsCommand();

                command.TaskGUID = new Guid(SelectActiveTaskGUID(taskGUID));
                command.QueryName = queryName;

                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;
                res = result.ErrorCode;

                out_taskIDs = new List<string>();

                // Unlike GetTaskConnectedTaskIDs, empty entries are not skipped here: every
                // TaskIdList element is passed through EncodeBase64GUID.
                foreach (var taskGUIDn in result.TaskIdList)
                {
                    out_taskIDs.Add(EncodeBase64GUID(taskGUIDn));
                }
                res = 1 == result.ErrorCode ? 0 : res;
            }

            return res;
        }

        public int GetTaskAttachment(string taskGUID, int pathAndExtensionFlag, out string out_file)
        {
            // Delegates with an empty attachment name, so this call shares the connection check
            // and error-code mapping of the named-property version.
            return GetTaskAttachmentFromNamedProperty(taskGUID, "", pathAndExtensionFlag, out out_file);
        }

        public int GetTaskAttachmentFromNamedProperty(string taskGUID, string attachmentName, int pathAndExtensionFlag, out string out_file)
        {
            int res = -1;
            out_file = null;

            if (EnsureClientConnected())
            {
                var command = new GetTaskAttachmentCommand();

                command.TaskGUID = new Guid(SelectActiveTaskGUID(taskGUID));
                command.AttachmentName = attachmentName;
                command.PathAndExtensionFlag = pathAndExtensionFlag;

                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;
                // out_file is assigned before the code is mapped, so it holds the result's
                // AttachmentFile whatever the service reported.
                out_file = result.AttachmentFile;
                int errorCode = result.ErrorCode;

                // Only three codes are translated: -1200 gives -2, -1100 gives -3, and 0 gives 0.
                // Any other code leaves res at -1, the same value a failed client check returns.
                if (errorCode == -1200)
                {
                    res = -2;
                }
                else if (errorCode == -1100)
                {
                    res = -3;
                }
                else if (errorCode == 0)
                {
                    res = 0;
                }
            }

            return res;
        }

        public int SetTaskAttachment(string taskGUID, string attachmentName, string file)
        {
            int res = -1;

            if (EnsureClientConnected())
            {
                var command = new SetTaskAttachmentCommand();

                command.TaskGuid = new Guid(SelectActiveTaskGUID(taskGUID));
                command.AttachmentName = attachmentName;
                command.AttachmentFile = file;

                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;
                int errorCode = result.ErrorCode;
                // Same mapping as GetTaskAttachmentFromNamedProperty: -1200 gives -2, -1100 gives
                // -3, 0 gives 0, and anything else stays -1.
                if (errorCode == -1200)
                {
                    res = -2;
                }
                else if (errorCode == -1100)
                {
                    res = -3;
                }
                else if (errorCode == 0)
                {
                    res = 0;
                }
            }

            return res;
        }

        public int GetTaskAttachments(string taskGUID, string attachmentListName, int pathAndExtensionFlag, out List<string> out_files)
        {
            int res = -1;
            out_files = null;
            
            if (EnsureClientConnected())
            {
                var command = new GetTaskAttachmentsCommand();

                command.TaskGuid = new Guid(SelectActiveTaskGUID(taskGUID));
                command.AttachmentListName = attachmentListName;
                command.PathAndExtensionFlag = pathAndExtensionFlag;

                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;

                // out_files is set from FullFileNames before the code is mapped, so it is filled
                // even when -1, -2 or -3 is returned.
                out_files = result.FullFileNames;

                int errorCode = result.ErrorCode;

                if (errorCode == -1200)
                {
                    res = -2;
                }
                else if (errorCode == -1100)
                {
                    res = -3;
                }
                else if (errorCode == 0)
                {
                    res = 0;
                }
            }

            return res;
        }

        public int FindTasksOfAttachment(string file, out List<string> out_taskGUIDs)
        {
            int res = -1;
            out_taskGUIDs = null;

            if (EnsureClientConnected())
            {
                var command = new FindTasksOfAttachmentCommand();
                
                command.File = file;
                // The flag is fixed here, whereas the other attachment calls take it as a
                // parameter.
                command.PathAndExtensionFlag = 1;

                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;

                out_taskGUIDs = new List<string>();

                // Every GUID is encoded without skipping empty entries, and the raw ErrorCode is
                // returned.
                foreach (var taskGUIDn in result.TaskGUIDList)
                {
                    out_taskGUIDs.Add(EncodeBase64GUID(taskGUIDn));
                }
                res = result.ErrorCode;
            }

            return res;
        }

        public int CopyQuery(string sourceTaskGUID, string sourceQueryName, string targetTaskGUID, string targetQueryName)
        {
            int res = -1;

            if (EnsureClientConnected())
            {
                var command = new CopyQueryCommand();
                
                // Both ids go through DecodeBase64GUID only, not SelectActiveTaskGUID, so callers
                // pass the same encoded form that the Get methods here return.
                command.SourceTaskGUID = new Guid(DecodeBase64GUID(sourceTaskGUID));
                command.SourceQueryName = sourceQueryName;

                command.TargetTaskGUID = new Guid(DecodeBase64GUID(targetTaskGUID));
                command.TargetQueryName = targetQueryName;
                
                NovapointClient.Instance.ProcessCommand(command);

                res = command.Result.ErrorCode;
            }

            return res;
        }

        public int CreateTaskFromDefaultTemplate(TaskCategories taskCategory, string taskName, out string out_taskGUID, string taskParentGUID)
        {
            int res = -1;
            out_taskGUID = "";

            if (EnsureClientConnected())
            {
                var command = new CreateTaskDefinitionFromDefaultTemplateCommand();

                // The category is mapped through GetTaskTag, as in GetTaskIDByName, so both calls
                // identify categories the same way.
                command.TAG = GetTaskTag(taskCategory);
                command.TaskDefinitionName = taskName;

                // According to Developer Guide (RTF) page 151, the TaskDefinitionParent accepts {00000000-0000-0000-0000-0000-0000}, TaskID or Task name as values.
                Guid taskParentUUID = new Guid(SelectActiveTaskGUID(taskParentGUID));
                
                // The integer path is reached only when the resolved parent equals Guid.Empty;
                // then the raw taskParentGUID is tried as an int, so "0042" is sent as "42". If
                // parsing fails, TaskDefinitionParent is never assigned and keeps the command's
                // default.
                if (taskParentUUID == Guid.Empty)
                {
                    // If the task guid is empty, we try to parse it as a TaskID instead. If so, we use TaskID.
                    if (int.TryParse(taskParentGUID, out int taskID))
                    {
                        int newtaskID = taskID;
                        command.TaskDefinitionParent = newtaskID.ToString();
                    }
                }
                else
                {
                    // A non-empty parent is sent in Guid.ToString() form: lowercase hex digits
                    // with hyphens.
                    command.TaskDefinitionParent = taskParentUUID.ToString();
                }

                NovapointClient.Instance.ProcessCommand(command);
                
                var result = command.Result;
                // ToUpper makes the hex digits uppercase before encoding, e.g. 0a1b… becomes
                // 0A1B…. out_taskGUID is set even when ErrorCode is nonzero.
                out_taskGUID = EncodeBase64GUID(result.TaskGUID.ToString().ToUpper());
                
                res = result.ErrorCode;
            }
            
            return res;
        }

        public int GetTaskIDByName(string taskName, TaskCategories taskCategory, out string out_taskGUID)
        {
            int res = -1;
            out_taskGUID = "";

            if (EnsureClientConnected())
            {
                var command = new GetTaskDefinitionIDbyNameCommand();

                command.TaskDefinitionName = taskName;
                command.TaskTag = GetTaskTag(taskCategory);

                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;

                // 0 is success here; any other code returns -2 and leaves out_taskGUID as
                // initialised above.
                if (0 == result.ErrorCode)
                {
                    out_taskGUID = EncodeBase64GUID(result.TaskGUID.ToString().ToUpper());
                    res = 0;
                }
                else
                {
                    res = -2;
                }
            }

            return res;
        }
        
        public int SetTaskAttachments(string taskGUID, string attachmentListName, List<string> fullFileNames)
        {
            int res = -1;

            if (EnsureClientConnected())
            {
                var command = new SetTaskAttachmentsCommand();

                // Like CopyQuery, the id is decoded with DecodeBase64GUID directly. The file list
                // is passed on as given, and the raw ErrorCode is returned.
                command.TaskGuid = new Guid(DecodeBase64GUID(taskGUID));
                command.AttachmentListName = attachmentListName;
                command.FullFileNames = fullFileNames;

                NovapointClient.Instance.ProcessCommand(command);

                var result = command.Result;
                res = result.ErrorCode;
            }

            return res;
        }
    }
}
