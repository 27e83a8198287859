/*
 * Offers turnOn and turnOff methods that take a rasterize flag and change no state.
 */
using UnityEngine;
using Pathfinding;

public class MeleeFootprint : MonoBehaviour 
{
	public void turnOn(bool callRasterize)
	{
	}

	public void turnOff(bool callRasterize)
	{
	}
}
