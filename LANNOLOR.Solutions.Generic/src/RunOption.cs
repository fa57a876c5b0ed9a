/// <summary>
/// Run mode in the global namespace: the whole sequence or from the selected node.
/// </summary>
public enum RunOption
{
		RunEntireSequence = 0,
		RunFromSelectedNode = 1
}
