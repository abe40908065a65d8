/*
 * Declares an empty component that adds no fields or behaviour of its own.
 */
using UnityEngine;

public class tort : MonoBehaviour {
}
