/*
 * Marks a pickup as a coin, which Inventory counts under coin.
 */
using UnityEngine;

public class CoinCollectable : Collectable
{
}
