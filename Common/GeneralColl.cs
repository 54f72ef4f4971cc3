/*
 * Copies the public readable, writable, non-indexed properties of one row into another, and
 * rebuilds a collection from fresh copies of each row.
 */
using System.Collections.ObjectModel;

namespace Common
{
    /// <summary>Copies rows field by field, so that a screen can keep a copy and restore it on Cancel.</summary>
    public static class GeneralColl<T> where T : class
    {
        public static void CopyObject(T source, T target)
        {
            if (source == null || target == null) return;
            foreach (var property in typeof(T).GetProperties())
                if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0)
                    property.SetValue(target, property.GetValue(source, null), null);
        }

        public static void CopyCollection(ObservableCollection<T> source, ObservableCollection<T> target)
        {
            if (source == null || target == null) return;
            // The target is cleared first, so its old rows are dropped, not merged.
            target.Clear();
            foreach (T row in source)
            {
                // T needs a public parameterless constructor, or CreateInstance throws; the copy
                // is shallow, so reference-typed properties stay shared.
                T copy = (T)System.Activator.CreateInstance(typeof(T));
                CopyObject(row, copy);
                target.Add(copy);
            }
        }
    }
}
