/*
 * Collection of explorer controls that can also find a control by its Type.
 */
using System;

namespace LANNOLOR.Solutions.Generic
{
		public interface IExplorerControls : IControls<IExplorerControl>
		{
				IExplorerControl Get(Type explorerControlType);
		}
}
