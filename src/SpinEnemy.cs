using UnityEngine;

/// <summary>
/// Turns the enemy a little every frame.
/// </summary>
public class SpinEnemy : MonoBehaviour
{

    public GameObject Enemy;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // 0.3 degrees per frame about world Y, so the speed follows the frame rate.
        Enemy.transform.Rotate(0, 0.3f, 0, Space.World);
    }
}
