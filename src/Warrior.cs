/*
 * Mob type that adds nothing to MobBase; all its behaviour is inherited.
 */
using UnityEngine;
using Pathfinding;
using PathologicalGames;

public class Warrior : MobBase
{
}
