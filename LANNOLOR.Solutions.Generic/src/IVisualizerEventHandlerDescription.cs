/*
 * Names a visualizer type together with its parameters and the data view action to apply.
 */
using System;
using System.Security.Cryptography;
namespace LANNOLOR.Solutions.Generic
{
    public interface IVisualizerEventHandlerDescription
    {
        Type Visualizer { get; }
        object[] Parameters { get; }
        DataViewAction Action { get; }
    }

}
