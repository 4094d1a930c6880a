// Stand-in for the Vault web-service data types (Autodesk.Connectivity.WebServices): only the types and
// members the project's code uses, written from its callers.
using System;

namespace Autodesk.Connectivity.WebServices
{
    public class File
    {
        public long Id { get; set; }
        public long MasterId { get; set; }
        public string Name { get; set; }
        public string VerName { get; set; }
        public int VerNum { get; set; }
        public long FolderId { get; set; }
        public string Comm { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime ModDate { get; set; }
        public DateTime CkInDate { get; set; }
        public bool CheckedOut { get; set; }
        public long CkOutUserId { get; set; }
        public string CkOutSpec { get; set; }
        public bool Hidden { get; set; }
        public bool Locked { get; set; }
        public bool Cloaked { get; set; }
        public long FileSize { get; set; }
        public string DesignVisAttmtStatus { get; set; }
        public FileClassification FileClass { get; set; }
        public FileRev FileRev { get; set; }
        public FileLfCyc FileLfCyc { get; set; }
        public CatInfo Cat { get; set; }
        public long MaxCkInVerNum { get; set; }
        public bool IsOnSite { get; set; }
        public long CreateUserId { get; set; }
        public string CreateUserName { get; set; }
    }

    public class FileRev
    {
        public long RevId { get; set; }
        public string Label { get; set; }
        public long RevDefId { get; set; }
        public int Order { get; set; }
    }

    public class FileLfCyc
    {
        public long LfCycDefId { get; set; }
        public long LfCycStateId { get; set; }
        public string LfCycStateName { get; set; }
    }

    public class CatInfo
    {
        public long CatId { get; set; }
        public string CatName { get; set; }
    }

    public enum FileClassification
    {
        None,
        DesignDocument,
        DesignRepresentation,
        DesignSubstitute,
        DesignVisualization,
        ConfigurationFactory,
        ConfigurationMember,
    }

    public class Folder
    {
        public long Id { get; set; }
        public long ParId { get; set; }
        public string Name { get; set; }
        public string FullName { get; set; }
        public bool IsLib { get; set; }
        public bool Cloaked { get; set; }
        public int NumClds { get; set; }
        public DateTime CreateDate { get; set; }
        public CatInfo Cat { get; set; }
    }

    public class FileFolder
    {
        public File File { get; set; }
        public Folder Folder { get; set; }
    }

    public class FileArray
    {
        public File[] Files { get; set; }
    }

    public class FileAssoc
    {
        public long Id { get; set; }
        public File ParFile { get; set; }
        public File CldFile { get; set; }
        public AssociationType Typ { get; set; }
        public string Source { get; set; }
        public string RefId { get; set; }
        public string ExpectedVaultPath { get; set; }
    }

    public class FileAssocArray
    {
        public long FileId { get; set; }
        public FileAssoc[] FileAssocs { get; set; }
    }

    public class FileAssocLite
    {
        public long Id { get; set; }
        public long ParFileId { get; set; }
        public long CldFileId { get; set; }
        public AssociationType Typ { get; set; }
        public string Source { get; set; }
        public string RefId { get; set; }
        public string ExpectedVaultPath { get; set; }
    }

    public class FileAssocParam
    {
        public long CldFileId { get; set; }
        public AssociationType Typ { get; set; }
        public string Source { get; set; }
        public string RefId { get; set; }
        public string ExpectedVaultPath { get; set; }
    }

    public enum AssociationType
    {
        None,
        Dependency,
        Attachment,
    }

    public enum FileAssociationTypeEnum
    {
        None,
        Dependency,
        Attachment,
        All,
    }

    public enum FileHistoryTypeOptions
    {
        All,
        Latest,
        Released,
        ReleasedAndLatest,
    }

    public enum DesignVisualizationAttachmentStatus
    {
        None,
        NotSyncronized,
        AttachmentUploaded,
        Syncronized,
    }

    public class Item
    {
        public long Id { get; set; }
        public long MasterId { get; set; }
        public long RevId { get; set; }
        public string ItemNum { get; set; }
        public string Title { get; set; }
        public string Detail { get; set; }
        public string RevNum { get; set; }
        public int VerNum { get; set; }
        public string Comm { get; set; }
        public long LfCycStateId { get; set; }
        public ItemLfCyc LfCyc { get; set; }
        public long CatId { get; set; }
        public string CatName { get; set; }
        public DateTime LastModDate { get; set; }
        public bool Locked { get; set; }
    }

    public class ItemLfCyc
    {
        public long LfCycDefId { get; set; }
        public long LfCycStateId { get; set; }
        public string LfCycStateName { get; set; }
    }

    public class ItemBOM
    {
        public Item[] ItemRevArray { get; set; }
        public ItemAssoc[] ItemAssocArray { get; set; }
    }

    public class ItemAssoc
    {
        public long Id { get; set; }
        public long ParItemID { get; set; }
        public long ParItemMasterID { get; set; }
        public long CldItemID { get; set; }
        public long CldItemMasterID { get; set; }
        public double Quant { get; set; }
        public int BOMOrder { get; set; }
        public bool IsCad { get; set; }
    }

    public class ItemFileAssoc
    {
        public long Id { get; set; }
        public long ParItemId { get; set; }
        public long CldFileId { get; set; }
        public string FileName { get; set; }
        public ItemFileLnkTyp Typ { get; set; }
        public bool IsCad { get; set; }
    }

    public class ItemAttmt
    {
        public long ItemId { get; set; }
        public Attmt[] AttmtArray { get; set; }
    }

    public class Attmt
    {
        public long FileId { get; set; }
        public bool Pin { get; set; }
    }

    public enum ItemFileLnkTyp
    {
        Primary,
        PrimarySub,
        Secondary,
        SecondarySub,
        StandardComponent,
        Tertiary,
    }

    [Flags]
    public enum ItemFileLnkTypOpt
    {
        None = 0,
        Primary = 1,
        PrimarySub = 2,
        Secondary = 4,
        SecondarySub = 8,
        StandardComponent = 16,
        Tertiary = 32,
        /// <summary>The structural links: primary, secondary and standard component, with their sub links.</summary>
        Hard = Primary | PrimarySub | Secondary | SecondarySub | StandardComponent,
        /// <summary>The reference (tertiary) links.</summary>
        Reference = Tertiary,
        /// <summary>Every link.</summary>
        ReferenceAll = Hard | Tertiary,
        // The same options under the prefixed names the publishing entity library uses.
        eItemFileLnkTypOpt_None = None,
        eItemFileLnkTypOpt_Primary = Primary,
        eItemFileLnkTypOpt_PrimarySub = PrimarySub,
        eItemFileLnkTypOpt_Hard = Hard,
        eItemFileLnkTypOpt_Reference = Reference,
        eItemFileLnkTypOpt_ReferenceAll = ReferenceAll,
    }

    public enum BOMTyp
    {
        BOMTypPrimary,
        BOMTypTip,
        BOMTypLatest,
    }

    [Flags]
    public enum BOMViewEditOptions
    {
        Defaults = 0,
        BOMViewEditOptsOnlyCurrentRev = 1,
        BOMViewEditOptsSuppression = 2,
        BOMViewEditOptsUseLatestRelIfNoWIP = 4,
        BOMViewEditOptsSupersede = 8,
    }

    public enum ItemHistoryTyp
    {
        ItemHistoryTypAll,
        ItemHistoryTypCommitted,
    }

    public class PropDef
    {
        public long Id { get; set; }
        public string SysName { get; set; }
        public string DispName { get; set; }
        public DataType Typ { get; set; }
        public bool IsSys { get; set; }
        public bool IsAct { get; set; }
        public object DfltVal { get; set; }
        public string EntClassId { get; set; }
    }

    public enum DataType
    {
        String,
        Numeric,
        Bool,
        DateTime,
        Image,
    }

    public class PropInst
    {
        public long EntityId { get; set; }
        public long PropDefId { get; set; }
        public object Val { get; set; }
        public DataType ValTyp { get; set; }
    }

    public class PropInstParam
    {
        public long PropDefId { get; set; }
        public object Val { get; set; }
    }

    public class PropInstParamArray
    {
        public PropInstParam[] Items { get; set; }
    }

    public class EntAttr
    {
        public long EntId { get; set; }
        public string Attr { get; set; }
        public string Val { get; set; }
    }

    public class SrchCond
    {
        public long PropDefId { get; set; }
        public PropertySearchType PropTyp { get; set; }
        public long SrchOper { get; set; }
        public string SrchTxt { get; set; }
        public SearchRuleType SrchRule { get; set; }
    }

    public enum PropertySearchType
    {
        SingleProperty,
        AllProperties,
        AllPropertiesAndContent,
    }

    public enum SearchRuleType
    {
        May,
        Must,
        MustNot,
    }

    public enum SrchOperator
    {
        Contains = 1,
        DoesNotContain = 2,
        IsExactly = 3,
        IsEmpty = 4,
        IsNotEmpty = 5,
        GreaterThan = 6,
        GreaterThanOrEqualTo = 7,
        LessThan = 8,
        LessThanOrEqualTo = 9,
        IsNot = 10,
    }

    public class SrchSort
    {
        public long PropDefId { get; set; }
    }

    public class SrchStatus
    {
        public int TotalHits { get; set; }
    }

    public class LfCycDef
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string DispName { get; set; }
        public string SysName { get; set; }
        public LfCycState[] StateArray { get; set; }
        public LfCycTrans[] TransArray { get; set; }
    }

    public class LfCycState
    {
        public long Id { get; set; }
        public long LfCycDefId { get; set; }
        public string Name { get; set; }
        public string DispName { get; set; }
        public bool IsDflt { get; set; }
        public bool ReleasedState { get; set; }
        public ItemToFileSecurityModeEnum ItemFileSecMode { get; set; }
    }

    public enum ItemToFileSecurityModeEnum
    {
        ItemToFileSecurityOff,
        ItemToFileSecurityOn,
        ItemToFileSecuritySeparate,
    }

    public class LfCycTrans
    {
        public long Id { get; set; }
        public long FromId { get; set; }
        public long ToId { get; set; }
    }

    public class RevDefInfo
    {
        public RevDef[] RevDefArray { get; set; }
        public RevSeq[] RevSeqArray { get; set; }
    }

    public class RevDef
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string DispName { get; set; }
        public string SysName { get; set; }
        public long[] RevSeqIdArray { get; set; }
        public long PriSchmId { get; set; }
        public long SecSchmId { get; set; }
        public long TerSchmId { get; set; }
    }

    public class RevSeq
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string DispName { get; set; }
        public string[] LabelArray { get; set; }
    }

    public class NumSchm
    {
        public long SchmID { get; set; }
        public string Name { get; set; }
        public string SysName { get; set; }
        public bool IsAct { get; set; }
        public bool IsDflt { get; set; }
        public NumSchmField[] FieldArray { get; set; }
    }

    public enum NumSchmType
    {
        Activated = 0,
        All,
        ApplicationDefault,
        SystemDefault,
    }

    public enum FieldType
    {
        Autogen,
        Delim,
        FixedTxt,
        FreeTxt,
        PredefList,
        WorkgroupLabel,
        /// <summary>A field whose text the user enters.</summary>
        EnteredTxt = FreeTxt,
        WkgrpLabel = WorkgroupLabel,
    }

    [System.Xml.Serialization.XmlInclude(typeof(AutogenField)), System.Xml.Serialization.XmlInclude(typeof(DelimField)), System.Xml.Serialization.XmlInclude(typeof(FixedTxtField)),
     System.Xml.Serialization.XmlInclude(typeof(FreeTxtField)), System.Xml.Serialization.XmlInclude(typeof(WkgrpLabelField)), System.Xml.Serialization.XmlInclude(typeof(PredefListField))]
    public class NumSchmField
    {
        public string Name { get; set; }
        public FieldType FieldTyp { get; set; }
    }

    public class AutogenField : NumSchmField
    {
        public int Len { get; set; }
        public long From { get; set; }
        public long To { get; set; }
    }

    public class DelimField : NumSchmField
    {
        public string DelimVal { get; set; }
    }

    public class FixedTxtField : NumSchmField
    {
        public string FixedTxtVal { get; set; }
    }

    public class FreeTxtField : NumSchmField
    {
        public string DfltVal { get; set; }
        public int MaxLen { get; set; }
    }

    public class WkgrpLabelField : NumSchmField
    {
        public string Val { get; set; }
    }

    public class PredefListField : NumSchmField
    {
        public CodeWord[] CodeArray { get; set; }
        public string DfltVal { get; set; }
    }

    public class CodeWord
    {
        public string Code { get; set; }
        public string Descr { get; set; }
    }

    public class JobParam
    {
        public string Name { get; set; }
        public string Val { get; set; }
    }

    public class Job
    {
        public long Id { get; set; }
        public string Typ { get; set; }
        public string Descr { get; set; }
        public JobParam[] ParamArray { get; set; }
        public int Priority { get; set; }
    }

    public class Permis
    {
        public long Id { get; set; }
        public string Descr { get; set; }
    }

    public class Product
    {
        public string Name { get; set; }
        public string DisplayName { get; set; }
    }

    public class Cat
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string SysName { get; set; }
        public string Descr { get; set; }
    }

    public class CatCfg
    {
        public Cat Cat { get; set; }
        public BhvCfg[] BhvCfgArray { get; set; }
    }

    public class BhvCfg
    {
        public string Name { get; set; }
        public Bhv[] BhvArray { get; set; }
    }

    public class Bhv
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string DisplayName { get; set; }
        public BehaviorAssignmentType AssignTyp { get; set; }
        public string[] EntClassIdArray { get; set; }
    }

    public enum BehaviorAssignmentType
    {
        None,
        Default,
        Assignable,
        Disabled,
    }

    public class ChangeOrder
    {
        public long Id { get; set; }
        public long MasterId { get; set; }
        public string Num { get; set; }
        public string Title { get; set; }
        public string Descr { get; set; }
        public DateTime LastModDate { get; set; }
    }

    public class ChangeOrderFile
    {
        public ChangeOrder ChangeOrder { get; set; }
        public File File { get; set; }
    }

    public class ChangeOrderItem
    {
        public ChangeOrder ChangeOrder { get; set; }
        public Item Item { get; set; }
    }

    public class CustEnt
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string Num { get; set; }
    }

    public class EntACL
    {
        public long EntId { get; set; }
        public long SysACLId { get; set; }
    }

    public class EntsAndACLs
    {
        public EntACL[] EntACLArray { get; set; }
    }

    /// <summary>
    /// Has no members in this stub, unlike the web-service ACE type, which carries the data of an
    /// access control entry.
    /// </summary>
    public class ACE
    {
    }

    public enum SysAclBeh
    {
        SysAclBehNone,
        SysAclBehOverride,
        SysAclBehCombined,
        SysAclBehTrust,
    }
}

namespace Autodesk.Connectivity.WebServices
{
    /// <summary>
    /// Has no members in this stub, unlike the web-service BOM type, which carries the bill of
    /// materials, so none of that data can be read from it.
    /// </summary>
    public class BOM
    {
    }
}
