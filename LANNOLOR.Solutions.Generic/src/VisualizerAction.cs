/*
 * Two choices for a visualizer: CreateNew, the default zero value, or AddToActive.
 */
namespace LANNOLOR.Solutions.Generic
{
    public enum VisualizerAction
    {
        CreateNew,
        AddToActive
    }
}
