// Stand-in for the Inventor Server object and its services (namespace Inventor of the Inventor interop), which cannot
// be had here: only the members Ixsato.InventorPublisher calls. The Job Processor hands an InventorServer to the
// publishers; InventorServerClass is the one this stand-in makes (new InventorServerClass()). Desktop Inventor
// (Application) is reached over COM only, so nothing implements it here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Inventor
{
    /// <summary>Desktop Inventor, started over COM by ProgID.</summary>
    public interface Application
    {
        bool Ready { get; }
        bool SilentOperation { get; set; }
        bool Visible { get; set; }
        IntPtr MainFrameHWND { get; }
        TransientObjects TransientObjects { get; }
        Documents Documents { get; }
        ApplicationAddIns ApplicationAddIns { get; }
        void Quit();
    }

    /// <summary>The services of the Inventor engine without a user interface.</summary>
    public abstract class InventorServerObject
    {
        public abstract TransientObjects TransientObjects { get; }
        public abstract Documents Documents { get; }
        public abstract ApplicationAddIns ApplicationAddIns { get; }
    }

    /// <summary>The Inventor Server a host (the Job Processor) hands to its add-ins.</summary>
    public abstract class InventorServer : InventorServerObject
    {
    }

    /// <summary>The stand-in's server: documents are read from their files, translators write the files asked for.</summary>
    public class InventorServerClass : InventorServer
    {
        public InventorServerClass()
        {
            Documents = new Documents();
            ApplicationAddIns = new ApplicationAddIns(TranslatorAddIn.All());
        }

        public override TransientObjects TransientObjects { get; } = new TransientObjects();
        public override Documents Documents { get; }
        public override ApplicationAddIns ApplicationAddIns { get; }
    }

    public class TransientObjects
    {
        public NameValueMap CreateNameValueMap() => new NameValueMap();
        public TranslationContext CreateTranslationContext() => new TranslationContext();
        public DataMedium CreateDataMedium() => new DataMedium();
    }

    public class NameValueMap : IEnumerable
    {
        private readonly List<KeyValuePair<string, object>> values = new List<KeyValuePair<string, object>>();

        public void Add(string Name, object Value)
        {
            if (values.Any(v => v.Key == Name)) throw new ArgumentException("The name is already in the map: " + Name);
            values.Add(new KeyValuePair<string, object>(Name, Value));
        }

        public int Count => values.Count;

        /// <summary>The value stored under the name, or null.</summary>
        public object get_Value(string Name) => values.FirstOrDefault(v => v.Key == Name).Value;

        public IEnumerator GetEnumerator() => values.GetEnumerator();
    }

    public enum IOMechanismEnum
    {
        kFileBrowseIOMechanism = 13059,
    }

    public class TranslationContext
    {
        public IOMechanismEnum Type { get; set; }
    }

    public class DataMedium
    {
        public string FileName { get; set; }
    }

    /// <summary>An add-in of the engine; translators are add-ins too.</summary>
    public class ApplicationAddIn
    {
        internal ApplicationAddIn(string clientId, string displayName)
        {
            ClientId = clientId;
            DisplayName = displayName;
        }

        public string ClientId { get; }
        public string DisplayName { get; }

        /// <summary>The add-in's own automation object; none of the stand-in's add-ins has one.</summary>
        public object Automation => null;
    }

    public class ApplicationAddIns : IEnumerable
    {
        private readonly List<ApplicationAddIn> addIns;

        internal ApplicationAddIns(IEnumerable<ApplicationAddIn> addIns)
        {
            this.addIns = addIns.ToList();
            ItemById = new AddInsById(this);
        }

        public ApplicationAddIn get_ItemById(string ClientId) =>
            addIns.FirstOrDefault(a => string.Equals(a.ClientId, ClientId, StringComparison.OrdinalIgnoreCase))
            ?? throw new ArgumentException("No add-in " + ClientId);

        /// <summary>The indexed property ItemById[clientId].</summary>
        public AddInsById ItemById { get; }

        public IEnumerator GetEnumerator() => addIns.GetEnumerator();

        public class AddInsById
        {
            private readonly ApplicationAddIns owner;
            internal AddInsById(ApplicationAddIns owner) => this.owner = owner;
            public ApplicationAddIn this[string ClientId] => owner.get_ItemById(ClientId);
        }
    }

    public class DesignProject
    {
        public string FullFileName { get; set; }
    }
}
