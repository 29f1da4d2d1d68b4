/*
 * Holds a reference to the Enemies instance this hit box belongs to.
 */
using UnityEngine;

public class HitBoxDetection : MonoBehaviour
{
    [SerializeField]
    public Enemies monster;
}
