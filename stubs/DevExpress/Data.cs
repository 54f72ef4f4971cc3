// Stands in for DevExpress 13.1's DevExpress.Data: SummaryItemType and the row proxy of its async sources.
using System;
using System.ComponentModel;
using System.Linq;

namespace DevExpress.Data
{
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }
}

namespace DevExpress.Data.Async.Helpers
{
    // A read-only row of an instant-feedback source: binds and reads like the row it wraps.
    public class ReadonlyThreadSafeProxyForObjectFromAnotherThread : CustomTypeDescriptor
    {
        public ReadonlyThreadSafeProxyForObjectFromAnotherThread(object originalRow) { OriginalRow = originalRow; }
        public object OriginalRow { get; }
        public override PropertyDescriptorCollection GetProperties() => GetProperties(null);
        public override PropertyDescriptorCollection GetProperties(Attribute[] attributes) =>
            new PropertyDescriptorCollection(TypeDescriptor.GetProperties(OriginalRow).Cast<PropertyDescriptor>().Select(p => (PropertyDescriptor)new RowProperty(p)).ToArray(), true);

        class RowProperty : PropertyDescriptor
        {
            readonly PropertyDescriptor inner;
            public RowProperty(PropertyDescriptor inner) : base(inner) { this.inner = inner; }
            public override Type ComponentType => typeof(ReadonlyThreadSafeProxyForObjectFromAnotherThread);
            public override bool IsReadOnly => true;
            public override Type PropertyType => inner.PropertyType;
            public override bool CanResetValue(object component) => false;
            public override object GetValue(object component) => inner.GetValue(((ReadonlyThreadSafeProxyForObjectFromAnotherThread)component).OriginalRow);
            public override void ResetValue(object component) { }
            public override void SetValue(object component, object value) { throw new NotSupportedException(); }
            public override bool ShouldSerializeValue(object component) => false;
        }
    }
}
