// Stand-in for NGUI's UISpriteAnimation: a component the scripts switch on and off; it animates nothing.
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
}
