/*
 * A plain record with a string id, name and description, and an observable collection of such
 * records.
 */
using System.Windows.Threading;
using System.Collections.ObjectModel;

namespace WnMModule.Models
{
    public class DataItem
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }

    public class DataItems : ObservableCollection<DataItem>
    {
    }
}
