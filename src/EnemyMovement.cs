using UnityEngine;
using UnityEngine.InputSystem;

/// <summary>
/// Moves its Rigidbody2D from an input vector rather than by AI; OnMovement is the Input System
/// message for a "Movement" action.
/// </summary>
public class EnemyMovement : MonoBehaviour
{
    public Rigidbody2D rigidBody;
    [SerializeField]
    public float speed;
    private Vector2 movement;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void OnMovement(InputValue value)
    {
        // Kept until the next input event, so the body keeps moving at the last value until the
        // action reports zero.
        movement = value.Get<Vector2>();    
    }

    public void FixedUpdate()
    {
        float currentSpeed = speed;
        
        // MovePosition in FixedUpdate keeps the step in the physics loop; at speed 5 and a 0.02 s
        // step the body moves 0.1 units per tick per unit of input.
        rigidBody.MovePosition(rigidBody.position + movement * currentSpeed * Time.fixedDeltaTime);
    }


}
