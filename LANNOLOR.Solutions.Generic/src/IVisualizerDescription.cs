/*
 * Describes a visualizer by its type, its supported input types, its input item count range, its
 * menu items, and whether it shows at startup.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace LANNOLOR.Solutions.Generic
{
    public interface IVisualizerDescription
    {
        IList<ToolStripMenuItem> MenuItems { get; }
        bool ShowAtStartUp { get; }
        IList<Type> SupportedTypes { get; }
        int MaxNoRequiredInputItems { get; }
        int MinNoRequiredInputItems { get; }
        Type VisualizerType { get; }
    }
}
