/*
 * Empty component with no fields or behavior.
 */
using UnityEngine;

public class PustiAnimPrva : MonoBehaviour
{
}
