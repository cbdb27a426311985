/*
 * Lets the player drag the planet row sideways and eases it toward a resting x of 0 or -4.
 */
using UnityEngine;

public class ScrollPlanets : MonoBehaviour
{
    public GameObject _planets; 

    private Vector3 screenPoint;
    private Vector3 offset;
    private float lockedYPos;

    void Start()
    {
    }

    /// <summary>
    /// The checks run in order each frame at 10 world units per second. An x above -2 eases toward
    /// 0, and -2 or below eases toward -4, so -1.5 heads to 0 and -2.5 heads to -4. This also runs
    /// during a drag, so it pulls against the pointer.
    /// </summary>
    void Update()
    {
        if (_planets.transform.position.x > 0.0f)
        {
            _planets.transform.position = Vector3.MoveTowards(_planets.transform.position, new Vector3(0.0f, _planets.transform.position.y, _planets.transform.position.z), Time.deltaTime * 10);
        }
        if (_planets.transform.position.x > -2f)
        {
            _planets.transform.position = Vector3.MoveTowards(_planets.transform.position, new Vector3(0.0f, _planets.transform.position.y, _planets.transform.position.z), Time.deltaTime * 10);
        }
        if (_planets.transform.position.x <= -2f)
        {
            _planets.transform.position = Vector3.MoveTowards(_planets.transform.position, new Vector3(-4.0f, _planets.transform.position.y, _planets.transform.position.z), Time.deltaTime * 10);
        }
        if (_planets.transform.position.x < -4f)
        {
            _planets.transform.position = Vector3.MoveTowards(_planets.transform.position, new Vector3(-4.0f, _planets.transform.position.y, _planets.transform.position.z), Time.deltaTime * 10);
        }
    }

    void OnMouseDown()
    {
        lockedYPos = -0.6f;
        // The offset keeps the grab point under the pointer. screenPoint keeps its default, so the
        // depth passed to ScreenToWorldPoint is 0.
        offset = _planets.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        Cursor.visible = false;
    }

    void OnMouseDrag()
    {
        Vector3 mouseScreenPos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 objPos = Camera.main.ScreenToWorldPoint(mouseScreenPos) + offset;
        // Pins y to -0.6 so dragging only moves the row sideways.
        objPos.y = lockedYPos;
        _planets.transform.position = objPos;
    }

    void OnMouseUp()
    {
        Cursor.visible = true;
    }
}
