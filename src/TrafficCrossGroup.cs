/*
 * Declares a subclass of TrafficNavigationSpecialAreaRange that adds no members of its own.
 */
using UnityEngine;
using FluffyUnderware.Curvy;

public class TrafficCrossGroup : TrafficNavigationSpecialAreaRange
{
}
