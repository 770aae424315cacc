/*
 * Eases the camera toward the ninja's x position each frame, pinned at y 0 and z -10, and stops
 * following while the ninja is left of 0 or beyond MaxX.
 */
using UnityEngine;

public class CameraMove : MonoBehaviour {

    public float MaxX;
    Transform myTranform;

    public Transform ninja;

    // Use this for initialization
    void Start()
    {
        myTranform = transform;
    }

    // Update is called once per frame
    void Update()
    {

        if (ninja.position.x < 0 || ninja.position.x > MaxX)
            return;

        // Within 0.1 units the camera holds still. Otherwise Lerp closes a share of the gap set by
        // 5 * deltaTime: at 0.02 s per frame that is one tenth.
        if (Mathf.Abs(ninja.position.x - myTranform.position.x) > 0.1f)
        {
            myTranform.position = Vector3.Lerp(myTranform.position, new Vector3(ninja.position.x, 0, -10), 5 * Time.deltaTime);
        }

    }
}
