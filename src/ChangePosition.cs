/*
 * Slides this UI element's anchored x toward chkPos by speed each frame. It lands exactly on
 * chkPos once the remaining gap is smaller than |speed|, and speed's sign must point toward the
 * target.
 */
using UnityEngine;

public class ChangePosition : MonoBehaviour
{
    public float speed;
    public float chkPos;
    private RectTransform rt;

    void Start()
    {
        rt = this.gameObject.GetComponent<RectTransform>();
    }

    void Update()
    {
        if (rt.anchoredPosition3D.x != chkPos)
            rt.anchoredPosition3D += new Vector3(Mathf.Abs(chkPos - rt.anchoredPosition3D.x) < Mathf.Abs(speed) ? chkPos - rt.anchoredPosition3D.x : speed, 0, 0);
    }
}
