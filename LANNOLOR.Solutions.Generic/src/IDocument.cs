namespace LANNOLOR.Solutions.Generic
{
		/// <summary>
		/// Provide a generic interface for a document.<br/>
		/// This interface is used by a TabControl to determine which informaiton to show in the caption.
		/// When a document is modified an asterix (*) is added in front of the caption.  
		/// </summary>
		public interface IDocument
		{
				/// <summary>
				/// Path used to build the tab caption.
				/// </summary>
				string FilePath { get; }
				bool IsModified { get; set; }
		}
}
