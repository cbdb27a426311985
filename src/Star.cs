using UnityEngine;

public class Star : MonoBehaviour
{
    Rigidbody rb;
    public int number;
    public float x = 0.1f;
    public float y = 0.1f;
    public float devider = 2;


    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        // Forced each frame and, unlike Cube, not doubled, so stars move at half obstacle speed.
        rb.velocity = new Vector3(x, y, 0);
    }

    public void SetXY(double xx, double yy)
    {
        x = (float)xx;
        y = (float)yy;
    }

    /// <summary>
    /// Destroyed once no camera renders it.
    /// </summary>
    void OnBecameInvisible()
    {
        Destroy(gameObject);
    }
}
