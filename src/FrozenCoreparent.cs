/*
 * Links the pooled parent object to its FrozenCore child through a serialized field.
 */
using UnityEngine;

public class FrozenCoreparent : MonoBehaviour
{
    [SerializeField] public FrozenCore child;
}
