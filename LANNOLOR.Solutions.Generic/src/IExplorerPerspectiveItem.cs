/*
 * Tree item data: name, image index, leaf flag and an arbitrary Tag.
 */
namespace LANNOLOR.Solutions.Generic
{
	public interface IExplorerPerspectiveItem
	{
		int ImageIndex { get; set; }
		string Name { get; set; }
		object Tag { get; set; }
		bool IsLeaf { get; set; }
	}
}
