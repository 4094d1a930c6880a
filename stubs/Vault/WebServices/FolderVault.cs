// Stand-in for a Vault server: a vault kept in a folder. The folder (environment variable VAULT_DIR,
// or the path given to FolderVault.LogIn) holds vault.xml — users and permissions, folders, file
// versions with their properties and associations, items with BOM and file links, property
// definitions, categories, lifecycles, revision and numbering schemes, vault options, entity
// attributes, ACLs and the job queue — and files/<file version id>/<name> with each version's
// content. Every change is written back to vault.xml at once.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Autodesk.Connectivity.WebServicesTools;
using Autodesk.DataManagement.Client.Framework.Vault.Currency.Connections;

namespace Autodesk.Connectivity.WebServices
{
    public class VaultUser
    {
        public long Id { get; set; }
        public string Name { get; set; }
        public string Password { get; set; }
        public long[] Permissions { get; set; } = new long[0];
    }

    public class VaultCategory
    {
        public string EntityClassId { get; set; }
        public CatCfg Config { get; set; }
    }

    public class VaultNumberingScheme
    {
        public string EntityClassId { get; set; }
        public NumSchm Scheme { get; set; }
        /// <summary>The last number an auto-generated field gave.</summary>
        public long Counter { get; set; }
    }

    public class VaultOption
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }

    public class VaultJob : Job
    {
        /// <summary>Queued, Success or Failure (with the message).</summary>
        public string Status { get; set; } = "Queued";
        public string StatusMessage { get; set; }
        public long UserId { get; set; }
    }

    /// <summary>The content of vault.xml.</summary>
    [XmlRoot("Vault")]
    public class VaultData
    {
        public string Edition { get; set; } = "Autodesk Vault Professional";
        public bool UniqueFileNames { get; set; }
        public string InventorProjectFile { get; set; }
        public long NextId { get; set; } = 1000;
        public List<VaultUser> Users { get; set; } = new List<VaultUser>();
        public List<Folder> Folders { get; set; } = new List<Folder>();
        public List<File> Files { get; set; } = new List<File>();
        public List<FileAssocLite> FileAssociations { get; set; } = new List<FileAssocLite>();
        public List<Item> Items { get; set; } = new List<Item>();
        public List<ItemAssoc> BomLinks { get; set; } = new List<ItemAssoc>();
        public List<ItemFileAssoc> ItemFileLinks { get; set; } = new List<ItemFileAssoc>();
        public List<ItemAttmt> ItemAttachments { get; set; } = new List<ItemAttmt>();
        public List<PropDef> PropertyDefinitions { get; set; } = new List<PropDef>();
        public List<PropInst> Properties { get; set; } = new List<PropInst>();
        public List<EntAttr> Attributes { get; set; } = new List<EntAttr>();
        public List<VaultCategory> Categories { get; set; } = new List<VaultCategory>();
        public List<LfCycDef> LifeCycles { get; set; } = new List<LfCycDef>();
        public RevDefInfo Revisions { get; set; } = new RevDefInfo { RevDefArray = new RevDef[0], RevSeqArray = new RevSeq[0] };
        public List<VaultNumberingScheme> NumberingSchemes { get; set; } = new List<VaultNumberingScheme>();
        public List<ChangeOrder> ChangeOrders { get; set; } = new List<ChangeOrder>();
        public List<ChangeOrderFile> ChangeOrderFiles { get; set; } = new List<ChangeOrderFile>();
        public List<ChangeOrderItem> ChangeOrderItems { get; set; } = new List<ChangeOrderItem>();
        public List<CustEnt> CustomEntities { get; set; } = new List<CustEnt>();
        public List<EntACL> EntityAcls { get; set; } = new List<EntACL>();
        public List<VaultOption> Options { get; set; } = new List<VaultOption>();
        public List<VaultJob> Jobs { get; set; } = new List<VaultJob>();
    }

    /// <summary>A vault kept in a folder; the web-service stand-ins work on it.</summary>
    public class FolderVault
    {
        public const string FolderVariable = "VAULT_DIR";
        private static readonly XmlSerializer Serializer = new XmlSerializer(typeof(VaultData));

        public FolderVault(string folder)
        {
            Folder = Path.GetFullPath(folder ?? Environment.GetEnvironmentVariable(FolderVariable) ?? throw new InvalidOperationException($"No vault folder: set {FolderVariable}."));
            string file = Path.Combine(Folder, "vault.xml");
            if (!System.IO.File.Exists(file)) throw new FileNotFoundException($"No vault in '{Folder}'.", file);
            using (var stream = System.IO.File.OpenRead(file)) Data = (VaultData)Serializer.Deserialize(stream);
        }

        public string Folder { get; }
        public VaultData Data { get; }
        public string Name => Path.GetFileName(Folder.TrimEnd(Path.DirectorySeparatorChar));

        /// <summary>Signs a user in to the vault in the folder (VAULT_DIR when null) and gives the connection.</summary>
        public static Connection LogIn(string folder, string userName, string password)
        {
            var vault = new FolderVault(folder);
            var user = vault.Data.Users.FirstOrDefault(u => string.Equals(u.Name, userName, StringComparison.OrdinalIgnoreCase));
            if (user == null || (user.Password ?? string.Empty) != (password ?? string.Empty))
                throw new UnauthorizedAccessException($"Sign-in to vault '{vault.Name}' refused for '{userName}'.");
            return new Connection(new WebServiceManager(vault), vault.Name, user.Id, Environment.MachineName, user.Name);
        }

        public void Save()
        {
            string file = Path.Combine(Folder, "vault.xml");
            using (var stream = System.IO.File.Create(file)) Serializer.Serialize(stream, Data);
        }

        public long NewId() => Data.NextId++;

        public string ContentPath(File file) => Path.Combine(Folder, "files", file.Id.ToString(), file.Name);

        // Files ---------------------------------------------------------------------------------

        public File FileById(long id) => Data.Files.FirstOrDefault(f => f.Id == id);
        public IEnumerable<File> Versions(long masterId) => Data.Files.Where(f => f.MasterId == masterId).OrderBy(f => f.VerNum);
        public File Latest(long masterId) => Versions(masterId).LastOrDefault();
        public IEnumerable<File> LatestFiles => Data.Files.GroupBy(f => f.MasterId).Select(g => g.OrderBy(f => f.VerNum).Last());
        public Folder FolderById(long id) => Data.Folders.FirstOrDefault(f => f.Id == id);
        public string FilePath(File file) => $"{FolderById(file.FolderId)?.FullName}/{file.Name}";

        /// <summary>A new version of a file: its fields, properties and associations carried on, its content from the given path (or the previous one).</summary>
        public File NewVersion(File from, string contentPath, string comment, Action<File> change = null)
        {
            var file = (File)Copy(from);
            file.Id = NewId();
            file.VerNum = Versions(from.MasterId).Max(f => f.VerNum) + 1;
            file.MaxCkInVerNum = file.VerNum;
            file.Comm = comment;
            file.CheckedOut = false;
            file.CkOutUserId = 0;
            file.CkInDate = file.ModDate = DateTime.Now;
            change?.Invoke(file);
            foreach (var p in Data.Properties.Where(p => p.EntityId == from.Id).ToList())
                Data.Properties.Add(new PropInst { EntityId = file.Id, PropDefId = p.PropDefId, Val = p.Val, ValTyp = p.ValTyp });
            foreach (var a in Data.FileAssociations.Where(a => a.ParFileId == from.Id).ToList())
                Data.FileAssociations.Add(new FileAssocLite { Id = NewId(), ParFileId = file.Id, CldFileId = a.CldFileId, Typ = a.Typ, Source = a.Source });
            Data.Files.Add(file);
            StoreContent(file, contentPath ?? ContentPath(from));
            return file;
        }

        public void StoreContent(File file, string sourcePath)
        {
            string target = ContentPath(file);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            if (sourcePath != null && System.IO.File.Exists(sourcePath)) System.IO.File.Copy(sourcePath, target, true);
            else System.IO.File.WriteAllBytes(target, new byte[0]);
            file.FileSize = new FileInfo(target).Length;
        }

        // Properties ----------------------------------------------------------------------------

        /// <summary>The value of a property on an entity: the system ones read from the entity itself.</summary>
        public object PropertyValue(string entityClassId, long entityId, PropDef def)
        {
            var stored = Data.Properties.FirstOrDefault(p => p.EntityId == entityId && p.PropDefId == def.Id);
            if (stored != null) return stored.Val;
            if (!def.IsSys) return null;
            switch (entityClassId)
            {
                case "FILE":
                    var f = FileById(entityId);
                    if (f == null) return null;
                    switch (def.SysName)
                    {
                        case "ClientFileName": case "Name": return f.Name;
                        case "Extension": return Path.GetExtension(f.Name).TrimStart('.');
                        case "Hidden": return f.Hidden;
                        case "Revision": return f.FileRev?.Label;
                        case "State": return f.FileLfCyc?.LfCycStateName;
                        case "CategoryName": return f.Cat?.CatName;
                        case "VersionNumber": return f.VerNum;
                        case "FolderPath": return FolderById(f.FolderId)?.FullName;
                        case "CheckInDate": return f.CkInDate;
                        case "Comment": return f.Comm;
                    }
                    return null;
                case "ITEM":
                    var i = Data.Items.FirstOrDefault(x => x.Id == entityId);
                    if (i == null) return null;
                    switch (def.SysName)
                    {
                        case "Number": case "Name": return i.ItemNum;
                        case "Title(Item,CO)": case "Title": return i.Title;
                        case "Revision": return i.RevNum;
                        case "State": return i.LfCyc?.LfCycStateName;
                        case "CategoryName": return i.CatName;
                        case "Description(Item,CO)": return i.Detail;
                    }
                    return null;
                case "FLDR":
                    return def.SysName == "Name" ? FolderById(entityId)?.Name : null;
                case "CUSTENT":
                    var c = Data.CustomEntities.FirstOrDefault(x => x.Id == entityId);
                    return def.SysName == "CustomEntityName" || def.SysName == "Name" ? c?.Name : null;
            }
            return null;
        }

        public IEnumerable<PropDef> Definitions(string entityClassId) => Data.PropertyDefinitions.Where(d => d.EntClassId == entityClassId);

        /// <summary>Whether an entity meets every search condition.</summary>
        public bool Matches(string entityClassId, long entityId, SrchCond[] conditions)
        {
            foreach (var c in conditions ?? new SrchCond[0])
            {
                var defs = c.PropTyp == PropertySearchType.SingleProperty
                    ? Data.PropertyDefinitions.Where(d => d.Id == c.PropDefId)
                    : Definitions(entityClassId);
                bool hit = defs.Any(d => Compare(PropertyValue(entityClassId, entityId, d), (SrchOperator)c.SrchOper, c.SrchTxt));
                if (hit == (c.SrchRule == SearchRuleType.MustNot)) return false;
            }
            return true;
        }

        private static bool Compare(object value, SrchOperator op, string text)
        {
            string v = value is bool b ? b.ToString() : Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture) ?? string.Empty;
            text = text ?? string.Empty;
            switch (op)
            {
                case SrchOperator.Contains: return v.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0;
                case SrchOperator.DoesNotContain: return v.IndexOf(text, StringComparison.OrdinalIgnoreCase) < 0;
                case SrchOperator.IsExactly: return string.Equals(v, text, StringComparison.OrdinalIgnoreCase);
                case SrchOperator.IsNot: return !string.Equals(v, text, StringComparison.OrdinalIgnoreCase);
                case SrchOperator.IsEmpty: return v.Length == 0;
                case SrchOperator.IsNotEmpty: return v.Length > 0;
            }
            int cmp = double.TryParse(v, out double dv) && double.TryParse(text, out double dt) ? dv.CompareTo(dt) : string.Compare(v, text, StringComparison.OrdinalIgnoreCase);
            switch (op)
            {
                case SrchOperator.GreaterThan: return cmp > 0;
                case SrchOperator.GreaterThanOrEqualTo: return cmp >= 0;
                case SrchOperator.LessThan: return cmp < 0;
                case SrchOperator.LessThanOrEqualTo: return cmp <= 0;
            }
            return false;
        }

        // Numbering -----------------------------------------------------------------------------

        /// <summary>The next number of a scheme: fixed texts and delimiters as they are, entered and listed fields from the inputs, the counter for auto-generated fields.</summary>
        public string GenerateNumber(long schemeId, string[] inputs)
        {
            var entry = Data.NumberingSchemes.FirstOrDefault(s => s.Scheme.SchmID == schemeId) ?? throw new ArgumentException($"No numbering scheme {schemeId}.");
            int input = 0;
            var parts = new List<string>();
            foreach (var field in entry.Scheme.FieldArray ?? new NumSchmField[0])
            {
                switch (field)
                {
                    case FixedTxtField f: parts.Add(f.FixedTxtVal); break;
                    case DelimField d: parts.Add(d.DelimVal); break;
                    case WkgrpLabelField w: parts.Add(w.Val); break;
                    case AutogenField a:
                        entry.Counter = Math.Max(entry.Counter + 1, a.From);
                        if (a.To > 0 && entry.Counter > a.To) throw new InvalidOperationException($"Numbering scheme '{entry.Scheme.Name}' is exhausted.");
                        parts.Add(entry.Counter.ToString().PadLeft(a.Len, '0'));
                        break;
                    case FreeTxtField t: parts.Add(inputs != null && input < inputs.Length ? inputs[input++] : t.DfltVal); break;
                    case PredefListField p: parts.Add(inputs != null && input < inputs.Length ? inputs[input++] : p.DfltVal); break;
                }
            }
            Save();
            return string.Concat(parts);
        }

        /// <summary>A copy of a data object (its public properties).</summary>
        public static object Copy(object source)
        {
            // The copy is shallow, so a new version shares its FileRev, FileLfCyc and Cat objects
            // with the version it came from. Changing one of them in place changes both, whereas
            // Vault gives each version its own objects.
            var copy = Activator.CreateInstance(source.GetType());
            foreach (var p in source.GetType().GetProperties().Where(p => p.CanRead && p.CanWrite))
                p.SetValue(copy, p.GetValue(source));
            return copy;
        }
    }
}
