using UnityEngine;

/// <summary>
/// Menu component with no behaviour of its own.
/// </summary>
public class MinionMenu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
