using UnityEngine;

public class Cube : MonoBehaviour
{
    Rigidbody rb;
    public float x = 0.1f;
    public float y = 0.1f;


    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        // Velocity is reapplied every frame, so collisions cannot bend the path.
        rb.velocity = new Vector3(x, y, 0);
    }

    public void SetXY(double xx, double yy)
    {
        // Doubled: a throws row of length 1.414 gives about 2.83.
        x = 2 * (float)xx;
        y = 2 * (float)yy;
    }

    void OnBecameInvisible()
    {
        Destroy(gameObject);
    }
}
