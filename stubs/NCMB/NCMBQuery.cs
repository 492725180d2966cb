// Stand-in for the NCMB SDK and its server: a query over the records of the local JSON file.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace NCMB
{
    public class NCMBQuery<T> where T : NCMBObject
    {
        readonly string className;
        string orderKey;

        public int Limit { get; set; } = 100;

        public NCMBQuery(string className) => this.className = className;

        public void OrderByDescending(string key) => orderKey = key;

        public void FindAsync(NCMBQueryCallback<T> callback)
        {
            List<T> found;
            try
            {
                var records = (NCMBObject.Load()[className] as JsonArray ?? new JsonArray())
                    .Select(record => NCMBObject.FromRecord(className, record.AsObject()));
                if (orderKey != null) records = records.OrderByDescending(obj => obj[orderKey], Comparer<object>.Create(Compare));
                found = records.Take(Limit).Cast<T>().ToList();
            }
            catch (Exception e)
            {
                callback(null, new NCMBException(e));
                return;
            }
            callback(found, null);
        }

        /// <summary>Numbers are compared as numbers, anything else as text; a missing value comes last.</summary>
        static int Compare(object a, object b) =>
            a is double x && b is double y ? x.CompareTo(y) : string.CompareOrdinal(a?.ToString(), b?.ToString());
    }
}
