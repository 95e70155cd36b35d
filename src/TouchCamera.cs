/*
 * Pans, rotates and zooms an orthographic camera from touch input. oldTouchPositions holds last
 * frame's touches: only slot 0 during a one-finger drag, both slots during a two-finger gesture.
 * When the finger count changes, the first frame only records positions, so the camera never
 * jumps.
 */
using UnityEngine;

public class TouchCamera : MonoBehaviour
{

    Vector2 oldTouchVector;
    float oldTouchDistance;
    Vector2 ?[] oldTouchPositions = { null, null };

    void Update()
    {
        if (Input.touchCount == 0)
        {
            oldTouchPositions[0] = null;
            oldTouchPositions[1] = null;
        }
        else if (Input.touchCount == 1)
        {
            // Restarts the drag if the last frame had no touches or had two.
            if (oldTouchPositions[0] == null || oldTouchPositions[1] != null)
            {
                oldTouchPositions[0] = Input.GetTouch(0).position;
                oldTouchPositions[1] = null;
            }
            else
            {
                Vector2 newTouchPosition = Input.GetTouch(0).position;
                // orthographicSize is half the view height in world units, so size times 2 over
                // pixelHeight gives world units per pixel. For example, size 5 at 1000 pixels
                // gives 0.01, so a 100 pixel drag moves the camera 1 unit opposite to the finger.
                transform.position += transform.TransformDirection((Vector3)((oldTouchPositions[0] - newTouchPosition) * GetComponent<Camera>().orthographicSize / GetComponent<Camera>().pixelHeight * 2f));

                oldTouchPositions[0] = newTouchPosition;
            }
        }
        else
        {
            if (oldTouchPositions[1] == null)
            {
                oldTouchPositions[0] = Input.GetTouch(0).position;
                oldTouchPositions[1] = Input.GetTouch(1).position;
                oldTouchVector = (Vector2)(oldTouchPositions[0] - oldTouchPositions[1]);
                oldTouchDistance = oldTouchVector.magnitude;
            }
            else
            {
                Vector2 screen = new Vector2(GetComponent<Camera>().pixelWidth, GetComponent<Camera>().pixelHeight);

                Vector2[] newTouchPositions = {
                 Input.GetTouch(0).position,
                 Input.GetTouch(1).position
             };
                Vector2 newTouchVector = newTouchPositions[0] - newTouchPositions[1];
                float newTouchDistance = newTouchVector.magnitude;

                // Summing both touches and subtracting the screen size gives twice the midpoint's
                // offset from the centre, so this moves the old midpoint to the centre. The
                // rotation angle is the asin of the normalised cross product of the old and new
                // finger vectors. The size is scaled by old over new distance, so doubling the
                // spread halves it. The last move brings the new midpoint back to the same world
                // point.
                transform.position += transform.TransformDirection((Vector3)((oldTouchPositions[0] + oldTouchPositions[1] - screen) * GetComponent<Camera>().orthographicSize / screen.y));
                transform.localRotation *= Quaternion.Euler(new Vector3(0, 0, Mathf.Asin(Mathf.Clamp((oldTouchVector.y * newTouchVector.x - oldTouchVector.x * newTouchVector.y) / oldTouchDistance / newTouchDistance, -1f, 1f)) * Mathf.Rad2Deg));
                GetComponent<Camera>().orthographicSize *= oldTouchDistance / newTouchDistance;
                transform.position -= transform.TransformDirection((newTouchPositions[0] + newTouchPositions[1] - screen) * GetComponent<Camera>().orthographicSize / screen.y);

                oldTouchPositions[0] = newTouchPositions[0];
                oldTouchPositions[1] = newTouchPositions[1];
                oldTouchVector = newTouchVector;
                oldTouchDistance = newTouchDistance;
            }
        }
    }
}
