/*
 * Contract for tree nodes: a parent, child management and an id.
 */
using UnityEngine;

public interface INode
{
    void SetParent(INode node);
    bool SetChild(INode node);
    void RemoveAllChild();
    string GetNodeID();
    bool hasChild();
}
