namespace LANNOLOR.Solutions.Generic
{
    /// <summary>
    /// Interface for defining tools with a UserInterface.
    /// </summary>
    public interface IUITool : ITool, IControl
    {
        /// <summary>
        /// When true, UIExecute is expected to run without waiting for user action.
        /// </summary>
        bool AutoUIExecute { get; set; }
        void UIExecute();       
    }
}
