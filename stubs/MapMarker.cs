// Stand-in for the minimap asset's MapMarker: the size and sprite of an object's mark.
using UnityEngine;

public class MapMarker : MonoBehaviour
{
    public float markerSize;
    public Sprite markerSprite;
}
