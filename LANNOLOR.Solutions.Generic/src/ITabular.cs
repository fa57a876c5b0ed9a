/*
 * Source of tabular data. It builds table content, reports its build orientation and whether
 * merging is allowed, and takes single or list selections, raising a matching event for each kind.
 */
using System;
using System.Collections.Generic;

namespace LANNOLOR.Solutions.Generic
{
    public interface ITabular
    {
        DataTableContent BuildTabularData();
        void Select(object selection);
        void Select(IList<object> selection);

        object DataSource { get; }
        TableBuildType TableBuildType { get; }
        bool AllowMerge { get; }
        IList<object> SelectedData { get; }

        event EventHandler<SelectedItemChangedEventArgs> DataSelected;
        event EventHandler<SelectedItemsChangedEventArgs> DataListSelected;
    }
}
