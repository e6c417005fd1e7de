// Stand-in for the tween asset's TweenRotation: enabled turns the spin on; nothing is drawn here.
using UnityEngine;

public class TweenRotation : MonoBehaviour
{
}
