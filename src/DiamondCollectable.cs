/*
 * Marks a pickup as a diamond, which Inventory counts under diamound.
 */
using UnityEngine;

public class DiamondCollectable : Collectable
{
}
