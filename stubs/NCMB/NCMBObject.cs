// Stand-in for the NCMB SDK and its server: objects are kept as records in a local JSON file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace NCMB
{
    public class NCMBObject
    {
        readonly string className;
        readonly Dictionary<string, object> fields = new Dictionary<string, object>();

        public NCMBObject(string className) => this.className = className;

        public object this[string key]
        {
            get => fields.TryGetValue(key, out var value) ? value : null;
            set => fields[key] = value;
        }

        public void SaveAsync() => SaveAsync(null);

        /// <summary>
        /// The callback runs before this method returns, whereas the NCMB SDK calls it once the
        /// server answers. Each call appends a new record, where the SDK would update an object it
        /// has already saved.
        /// </summary>
        public void SaveAsync(NCMBCallback callback)
        {
            NCMBException error = null;
            try
            {
                var store = Load();
                var records = store[className] as JsonArray ?? new JsonArray();
                records.Add(JsonSerializer.SerializeToNode(fields));
                store[className] = records;
                File.WriteAllText(StorePath, store.ToJsonString());
            }
            catch (Exception e)
            {
                error = new NCMBException(e);
            }
            callback?.Invoke(error);
        }

        /// <summary>The store file: NCMB_STORE, else ncmb-store.json in the working directory.</summary>
        internal static string StorePath => Environment.GetEnvironmentVariable("NCMB_STORE") ?? "ncmb-store.json";

        internal static JsonObject Load() => File.Exists(StorePath) ? JsonNode.Parse(File.ReadAllText(StorePath)).AsObject() : new JsonObject();

        internal static NCMBObject FromRecord(string className, JsonObject record)
        {
            var obj = new NCMBObject(className);
            foreach (var (key, node) in record)
            {
                obj[key] = node?.GetValueKind() switch
                {
                    JsonValueKind.Number => node.GetValue<double>(),
                    JsonValueKind.String => node.GetValue<string>(),
                    JsonValueKind.True or JsonValueKind.False => node.GetValue<bool>(),
                    _ => node?.ToJsonString(),
                };
            }
            return obj;
        }
    }

    public class NCMBException : Exception
    {
        public NCMBException(Exception cause) : base(cause.Message, cause)
        {
        }
    }
}
