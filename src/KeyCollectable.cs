/*
 * Marks a pickup as a key, which Inventory counts under key.
 */
using UnityEngine;

public class KeyCollectable : Collectable
{
}
