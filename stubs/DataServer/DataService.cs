// Stand-in for the department's server: the service contract answered from in-memory tables seeded from Seed/*.xml.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Common;
using Common.SmartePDSService;

namespace DataServer
{
    public partial class DataService : ISmartePDSService
    {
        readonly Dictionary<Type, IList> tables = new Dictionary<Type, IList>();
        readonly object gate = new object();

        /// <summary>Loads every Seed/*.xml of the folder: each element is a row, named by its type, with its properties as attributes.</summary>
        public DataService(string seedFolder)
        {
            foreach (string file in Directory.GetFiles(seedFolder, "*.xml").OrderBy(f => f))
                foreach (XElement element in XDocument.Load(file).Root.Elements())
                {
                    Type type = typeof(dbmlStatus).Assembly.GetType(typeof(dbmlStatus).Namespace + "." + element.Name.LocalName)
                        ?? typeof(DataService).Assembly.GetType(typeof(DataService).Namespace + "." + element.Name.LocalName, true);
                    object row = Activator.CreateInstance(type);
                    foreach (XAttribute attribute in element.Attributes())
                    {
                        PropertyInfo property = type.GetProperty(attribute.Name.LocalName);
                        Type target = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                        property.SetValue(row, Convert.ChangeType(attribute.Value, target, CultureInfo.InvariantCulture), null);
                    }
                    Rows(type).Add(row);
                }
        }

        IList Rows(Type type)
        {
            IList rows;
            if (!tables.TryGetValue(type, out rows)) tables[type] = rows = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(type));
            return rows;
        }

        /// <summary>The rows of one table, live.</summary>
        public List<T> Table<T>() { lock (gate) return (List<T>)Rows(typeof(T)); }

        static PropertyInfo Key<T>(string key) { return typeof(T).GetProperty(key); }

        static int KeyOf<T>(T row, string key) { return Convert.ToInt32(Key<T>(key).GetValue(row, null) ?? 0); }

        /// <summary>Stores a copy of a new row under the next id, and gives the id back on the row.</summary>
        public T Insert<T>(T row, string key) where T : class, new()
        {
            lock (gate)
            {
                List<T> rows = Table<T>();
                int id = rows.Count == 0 ? 1 : rows.Max(r => KeyOf(r, key)) + 1;
                Key<T>(key).SetValue(row, Convert.ChangeType(id, Nullable.GetUnderlyingType(Key<T>(key).PropertyType) ?? Key<T>(key).PropertyType), null);
                rows.Add(Copy(row));
                return row;
            }
        }

        /// <summary>Replaces the stored row with the same id; false when there is none.</summary>
        public bool Edit<T>(T row, string key) where T : class, new()
        {
            lock (gate)
            {
                List<T> rows = Table<T>();
                int index = rows.FindIndex(r => KeyOf(r, key) == KeyOf(row, key));
                if (index < 0) return false;
                rows[index] = Copy(row);
                return true;
            }
        }

        public int Delete<T>(Func<T, bool> match) { lock (gate) return Table<T>().RemoveAll(r => match(r)); }

        /// <summary>Copies of the rows that match, so that callers never hold the stored rows.</summary>
        public ObservableCollection<T> Select<T>(Func<T, bool> match) where T : class, new()
        {
            lock (gate) return new ObservableCollection<T>(Table<T>().Where(match).Select(Copy));
        }

        static T Copy<T>(T row) where T : class, new()
        {
            T copy = new T();
            GeneralColl<T>.CopyObject(row, copy);
            return copy;
        }

        public static dbmlStatus Success() { return new dbmlStatus { StatusId = (int)EnumStatus.Success, Status = "Success" }; }

        public static dbmlStatus Failure(string message) { return new dbmlStatus { StatusId = (int)EnumStatus.Failure, Status = message }; }

        /// <summary>Success when any row is found, else a failure that says what was looked for.</summary>
        public static dbmlStatus Found(ICollection rows, string what) { return rows.Count > 0 ? Success() : Failure(what + " not found."); }
    }
}
