using UnityEngine;

/// <summary>
/// Turns the player's weapon toward the pointer; the basic attack leaves from the weapon's end
/// point toward the pointer's world position.
/// </summary>
public class PlayerAim : MonoBehaviour
{
    [SerializeField]
    public Transform aimWeaponEndPointTransform;

    private void Update()
    {
        Vector3 aimDirection = GetMouseWorldPosition() - transform.position;
        float angle = Mathf.Atan2(aimDirection.y, aimDirection.x) * Mathf.Rad2Deg;
        transform.eulerAngles = new Vector3(0, 0, angle);
    }

    public void Shoot()
    {
        Player player = Singleton<GameManager>.Instance.Player;
        player.mousetarget = GetMouseWorldPosition();
        player.Shoot();
    }

    /// <summary>
    /// The pointer's point in the world, on the z = 0 plane of the game.
    /// </summary>
    public static Vector3 GetMouseWorldPosition()
    {
        Vector3 position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        position.z = 0;
        return position;
    }
}
