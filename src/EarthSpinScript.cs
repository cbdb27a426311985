using UnityEngine;

public class EarthSpinScript : MonoBehaviour
{

    public float speed = 10.0f;

    // Update is called once per frame
    void Update()
    {

        // Degrees per second around world up, independent of frame rate.
        transform.Rotate(Vector3.up, speed * Time.deltaTime, Space.World);

    }
}
