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
        
        // On the player, its movement flags act here.
        Player player = GetComponent<Player>();
        if (player != null)
        {
            // The frozen core holds the player still.
            if (player.frozencore)
            {
                return;
            }
            // Overload makes the player 50% faster and a slow halves its speed.
            if (player.overLoad)
            {
                currentSpeed *= 1.5f;
            }
            if (player.slowed)
            {
                currentSpeed /= 2;
            }
            // Teleport jumps straight to dashLocation.
            if (player.teleport)
            {
                rigidBody.MovePosition(player.dashLocation);
                player.teleport = false;
                return;
            }
            // The dash runs to dashLocation at four times the speed and ends the immunity when it
            // arrives.
            if (player.dash)
            {
                Vector2 next = Vector2.MoveTowards(rigidBody.position, player.dashLocation, currentSpeed * 4 * Time.fixedDeltaTime);
                rigidBody.MovePosition(next);
                if (next == player.dashLocation)
                {
                    player.dash = false;
                    player.immune = false;
                }
                return;
            }
            // The mini dash bursts three units along the movement at three times the speed;
            // miniDashLocation counts its way from (0,0), and the immunity ends with it. Standing
            // still, it ends at once.
            if (player.miniDash)
            {
                Vector2 step = movement.normalized * currentSpeed * 3 * Time.fixedDeltaTime;
                player.miniDashLocation += step;
                rigidBody.MovePosition(rigidBody.position + step);
                if (step == Vector2.zero || player.miniDashLocation.magnitude >= 3)
                {
                    player.miniDash = false;
                    player.immune = false;
                }
                return;
            }
        }

        // MovePosition in FixedUpdate keeps the step in the physics loop; at speed 5 and a 0.02 s
        // step the body moves 0.1 units per tick per unit of input.
        rigidBody.MovePosition(rigidBody.position + movement * currentSpeed * Time.fixedDeltaTime);
    }


}
