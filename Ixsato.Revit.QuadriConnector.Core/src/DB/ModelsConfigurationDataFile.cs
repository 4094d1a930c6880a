/*
 * Keeps a models configuration in an XML file instead of inside the Revit document. Open reads the
 * file with XmlSerializer and attaches the given Document and path, and Save or SaveAs writes the
 * whole object back to that path. The document-guid overrides ignore the document passed in, so
 * every document reports the single main guid loaded from the file, and setting a guid changes
 * nothing. When the file holds no main guid, Open derives one from the link-type map.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;

using Ixsato.Core;
using Ixsato.Core.Events;
using Ixsato.Revit.QuadriConnector.Core.Exceptions;
using Ixsato.Revit.QuadriConnector.Resources.Localize;

using Autodesk.Revit.DB;



namespace Ixsato.Revit.QuadriConnector.Core.DB
{
    [Serializable]
    public partial class ModelsConfigurationDataFile : ModelsConfigurationData
    {
        #region Fields

        private readonly object _lock = new object();

        private Guid _mainDocumentGuid;

        /// <summary>
        /// Maps a Revit link type id to a document guid; Open reads it to pick a main guid when
        /// none was stored.
        /// </summary>
        private Dictionary<long, Guid> _documentGuidByRevitLinkTypeId = null;

        [NonSerialized]
        private string _path;

        #endregion

        #region Properties

        /// <summary>
        /// Kept out of the XML so the file does not record its own location; Open and SaveAs set
        /// it.
        /// </summary>
        [XmlIgnore]
        public string Path
        {get
            {
                return _path;
            }
            private set
            {
                _path = value;
            }
        }

        #endregion
        

        #region Methods
        
        protected override bool _documentGuidExist(Document document)
        {
            return true;
        }

        protected override Guid _getDocumentGuid(Document document)
        {
            return _mainDocumentGuid;
        }

        protected override bool _setBimviewGuid(Document document, Guid guid)
        {            
            return true;
        }

        public override void Save()
        {
            // Nothing is written unless _modified is set, so SaveAs on an unchanged object only
            // updates Path. The StreamWriter overwrites any existing file at that path.
            if (_modified)
            {
                lock (_lock)
                {
                    using (StreamWriter sw = new StreamWriter(Path))
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(ModelsConfigurationDataFile));

                        serializer.Serialize(sw, this);

                        sw.Flush();
                    }
                }
            }
        }

        public void SaveAs(string path)
        {
            Path = path;

            Save();
        }

        public override object Clone()
        {
            ModelsConfigurationDataFile clone = new ModelsConfigurationDataFile(_document);

            clone.SaveAs(Path);

            return clone;
        }

        public static ModelsConfigurationDataFile Open(Document document, string path)
        {
            if (File.Exists(path) == false)
            {
                return null;
            }

            ModelsConfigurationDataFile returnValue = null;

            lock (typeof(ModelsConfigurationDataFile))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(ModelsConfigurationDataFile));

                using (FileStream fs = new FileStream(path, FileMode.Open))
                {
                    returnValue = serializer.Deserialize(XmlReader.Create(fs)) as ModelsConfigurationDataFile;

                    if (returnValue != null)
                    {
                        returnValue._path = path;

                        returnValue._document = document;
                    }

                    if (returnValue._mainDocumentGuid == Guid.Empty)
                    {
                        // Takes the guid of the lowest link type id whose guid is shared with
                        // another entry; e.g. {3: A, 5: B, 7: A} gives A, and a map with no
                        // repeated guid gives Guid.Empty.
                        returnValue._mainDocumentGuid = returnValue._documentGuidByRevitLinkTypeId
                            .OrderBy(kvp => kvp.Key)
                            .Select(kvp => kvp.Value)
                            .FirstOrDefault(bmvGuid1 => returnValue._documentGuidByRevitLinkTypeId.Values.Count(bmvGuid2 => bmvGuid1 == bmvGuid2) > 1);
                    }
                }
            }
            
            return returnValue;
        }

        #endregion
    }
}
