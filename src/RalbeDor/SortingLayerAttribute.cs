/*
 * Marker attribute with no members, applied to fields through PropertyAttribute.
 */
using UnityEngine;

namespace RalbeDor
{
	public class SortingLayerAttribute : PropertyAttribute {}
}
