/*
 * Reads an XML config file into a two-level, case-insensitive section/key lookup and answers
 * queries with a fallback default. The file is parsed lazily on the first GetValueBySectionAndKey
 * call and cached for the object's lifetime. Sections are child elements of the named container
 * element, and keys are their child elements, holding text.
 */
using System.Collections.Generic;

namespace EVBERA.MfgCommon;

public class CfgFile {

    public CfgFile(string xmlConfigFullFileName) {
        this.CfgFfn = xmlConfigFullFileName;
    }

    private string _cfgFfn;
    public string CfgFfn {
        get => _cfgFfn;
        private set => _cfgFfn = value;
    }

    /// <summary>
    /// Keys at both levels are upper-cased, which makes lookups case-insensitive. Stays null until
    /// the first lookup.
    /// </summary>
    private Dictionary<string, Dictionary<string, string>> m_cfgFileContentDictionary;

    public string GetValueBySectionAndKey(string section, string key, string defaultValue, string xmlElementTagName = "configuration") {
        var retVal = defaultValue;
        // Loads only once, so xmlElementTagName has effect only on the first call.
        if (m_cfgFileContentDictionary == null) { this.LoadConfigFileContent(xmlElementTagName); }
        var secKey = section.ToUpper();
        if (m_cfgFileContentDictionary.ContainsKey(secKey)) {
            var keyKey = key.ToUpper();
            if (m_cfgFileContentDictionary[secKey].ContainsKey(keyKey)) {
                retVal = m_cfgFileContentDictionary[secKey][keyKey];
            }

        }
        return retVal;
    }

    /// <summary>
    /// If loading fails, the dictionary stays empty and is never reloaded, so every later lookup
    /// returns its default.
    /// </summary>
    private void LoadConfigFileContent(string xmlElementTagName) {
        m_cfgFileContentDictionary = new Dictionary<string, Dictionary<string, string>>();
        var xmldoc = new System.Configuration.ConfigXmlDocument();
        try {
            xmldoc.Load(this.CfgFfn);
        } catch (System.Exception) {
            return;
        }
        foreach (System.Xml.XmlNode nodeFeatures in xmldoc.GetElementsByTagName(xmlElementTagName)) {
            if (nodeFeatures.HasChildNodes) {
                foreach (System.Xml.XmlNode xmlNode0 in nodeFeatures.ChildNodes) {
                    if (xmlNode0.NodeType == System.Xml.XmlNodeType.Element) {
                        // A section element without children is skipped and not added.
                        if (xmlNode0.HasChildNodes) {
                            var xmlSection = (System.Xml.XmlElement)xmlNode0;
                            var xmlSectionDictionary = new Dictionary<string, string>();
                            foreach (System.Xml.XmlNode xmlNode1 in xmlSection.ChildNodes) {
                                if (xmlNode1.NodeType == System.Xml.XmlNodeType.Element) {
                                    var xmlKey = (System.Xml.XmlElement)xmlNode1;
                                    var keyName = xmlKey.Name.ToUpper();
                                    // Within a section the first occurrence of a key wins, and
                                    // later duplicates are ignored; the same holds for repeated
                                    // section names.
                                    if (!(xmlSectionDictionary.ContainsKey(keyName))) {
                                        xmlSectionDictionary.Add(keyName, xmlKey.InnerText);
                                    }
                                }
                            }

                            var sectionName = xmlNode0.Name.ToUpper();
                            if (!(m_cfgFileContentDictionary.ContainsKey(sectionName))) {
                                m_cfgFileContentDictionary.Add(sectionName, xmlSectionDictionary);
                            }
                        }
                    }
                }
            }
        }
    }
}
