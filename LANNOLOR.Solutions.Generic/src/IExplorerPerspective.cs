/*
 * One way of showing an explorer branch's data as tree items. It tells whether it supports or
 * contains a data object and returns child and parent items for it. For a set of tree nodes it
 * supplies node actions and prepares a context menu. Selection goes through CanSelectNodes,
 * GetSelectable and UpdateSelectable, and RefreshNodes redraws given nodes. Item changes are
 * reported through ItemAdded, ItemDeleted and ItemUpdated, each with
 * ExplorerPerspectiveItemEventArgs.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LANNOLOR.Solutions.Generic
{
	public interface IExplorerPerspective
	{
		string Name { get; set; }
		IExplorerBranch Branch { get; }
		IDictionary<string, int> ImageIndexes { get; }
		IList<IExplorerPerspectiveItem> GetChildren(object data);
		IList<IExplorerPerspectiveItem> GetParents(object data);
		bool Supports(object data);
		bool Contains(object data);
		IList<IExplorerNodeAction> GetNodeActions(IList<ITreeNode> nodeList, IDataObject contextData);
		void PrepareContextMenu(ContextMenuStrip contextMenuStrip, IList<ITreeNode> nodeList);
		bool CanSelectNodes(IList<ITreeNode> nodes);
		IList<ISelectable> GetSelectable(IList<ITreeNode> nodeList);
		void UpdateSelectable(ISelectable selectable);
		void RefreshNodes(IList<ITreeNode> nodes);
		bool TrackContentChanges { get; set; }
		// when auto tracking content changes this event will notify you of changes
		event EventHandler ContentChanged;
		event EventHandler<ExplorerPerspectiveItemEventArgs> ItemAdded;
		event EventHandler<ExplorerPerspectiveItemEventArgs> ItemDeleted;
		event EventHandler<ExplorerPerspectiveItemEventArgs> ItemUpdated;
	}
}
