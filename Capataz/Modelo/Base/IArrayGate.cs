/*
 * Wraps a collection of ItemType items, exposing access by index, the raw Collection, and sorted
 * views that are either automatic or ordered by the given property names.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace CAPATAZ.Modelo.Base
{
    public interface IArrayGate
    {
        ICollection<T> GetAutoSorted<T>() where T : class;
        object Item(int index);
        IEnumerable SortedCollectionBy(string cvsPropertiesNames);

        IEnumerable AutoSortedCollection { get; }
        object Collection { get; }
        Type ItemType { get; }
    }
}
