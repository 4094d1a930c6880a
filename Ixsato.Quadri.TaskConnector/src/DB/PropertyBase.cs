/*
 * Immutable string key/value pair; AsKeyValuePair builds a fresh KeyValuePair on each access,
 * which TaskExtension.PropertyMatch looks up in a task's Properties by value.
 */
using System.Collections.Generic;

namespace Ixsato.Quadri.TaskConnector.DB {
    public class PropertyBase {
        public PropertyBase(string key, string value) {
            Key = key;
            Value = value;
        }

        public string Key { get; }
        public string Value { get; }
        public KeyValuePair<string, string> AsKeyValuePair => new KeyValuePair<string, string>(Key, Value);

    }
}
