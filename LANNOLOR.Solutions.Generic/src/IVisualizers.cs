/*
 * Registry of visualizer types. It enumerates Type values, creates IVisualizer instances from a
 * type or a description, and lists the types and descriptions for a supported type.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace LANNOLOR.Solutions.Generic
{
    public interface IVisualizers : IEnumerable<Type>
    {
        /// <summary>
        /// Add and Remove each raise a before-event with a Cancel-prefixed argument type, then an
        /// after-event that takes a type argument.
        /// </summary>
        event EventHandler<CancelTypeEventArgs>
            VisualizerAdding;

        event EventHandler<TypeEventArgs>
            VisualizerAdded;

        event EventHandler<CancelTypeEventArgs>
            VisualizerRemoving;

        event EventHandler<TypeEventArgs>
            VisualizerRemoved;

        int Count { get; }
        Type this[int index] { get; }
        void Add(Type visualizerType);
        bool Contains(Type visualizerType);
        IVisualizer CreateNew(IVisualizerDescription visualizerDescription);
        IVisualizer CreateNew(Type visualizerType);
        IList<Type> GetVisualizerTypes(Type supportedType);
        IVisualizerDescription GetVisualizerDescription(Type visualizerType);
        IList<IVisualizerDescription> GetVisualizerDescriptions(Type supportedType);
        void Remove(Type visualizerType);
    }
}
