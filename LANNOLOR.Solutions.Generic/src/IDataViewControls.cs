using System.Windows.Forms;
	
namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Use this interface if a collection of controls must be exposed to e.g. a shell.
    /// Could be MDI children or control panes for instance
    /// </summary>
    public interface IDataViewControls : IControls<IDataViewControl>
    {
				#region Properties

				/// <summary>
				/// Controls how a lone data view is shown in the tree.
				/// </summary>
				bool ShowSingleDataViewLeaf { get; set; }

				#endregion Properties

				#region Methods

				/// <summary>
				/// Prepares a data view control before it joins the collection.
				/// </summary>
				void IntializeDataViewControl(IDataViewControl control);

				#endregion Methods
    }
}
