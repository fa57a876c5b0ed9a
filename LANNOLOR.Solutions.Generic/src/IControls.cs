/*
 * Generic collection contract for shell controls. Controls can be enumerated, indexed by position,
 * and found by name through Contains and Get. Each control also has selection and visibility
 * state, reported by IsSelected and IsVisible. Adding and removing each have a cancellable event
 * and a completion event; selecting raises ControlSelected.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Use this interface if a collection of controls must be exposed to e.g. a shell
    /// </summary>
    public interface IControls<T> : IEnumerable<T> where T : IControl
    {
        #region Events
        event EventHandler<CancelControlEventArgs> ControlAdding;
        event EventHandler<ControlEventArgs> ControlAdded;
        event EventHandler<CancelControlEventArgs> ControlRemoving;
        event EventHandler<ControlEventArgs> ControlRemoved;
        event EventHandler<ControlEventArgs> ControlSelected;
        #endregion Events

        #region Properties
				int Count { get; }
        T Selected { get; }
				/// <summary>
				/// The indexer is positional; to look a control up by name, use Get or
				/// Contains(string).
				/// </summary>
				T this[int index] { get; }

        #endregion Properties

        #region Methods
				void Add(T control);
				bool Contains(T control);
				bool Contains(string controlName);
				T Get(string controlName);
				bool IsSelected(T control);
				bool IsVisible(T control);
				void Remove(T control);
				void Hide(T control);
				void Select(T control);
				void Show(T control);

        #endregion Methods
    }
}
