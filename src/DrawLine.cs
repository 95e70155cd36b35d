/*
 * Lets the player draw straight lines with the left mouse button. A press creates a two-point
 * LineRenderer at the cursor, dragging moves its end, and releasing fixes the line in place.
 */
using UnityEngine;

public class DrawLine : MonoBehaviour {

    private LineRenderer line;
    private Vector3 mousePos; 
    public Material material;
    private int currLines;

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            if (line == null)
            {
                createLine();
            }

            mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // z is forced to 0, so every endpoint lies in the z = 0 plane.
            mousePos.z = 0;
            line.SetPosition(0, mousePos);
            line.SetPosition(1, mousePos);
        }
        else if (Input.GetMouseButtonUp(0) && line)
        {
            mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            mousePos.z = 0;
            line.SetPosition(1, mousePos);
            // Clearing the reference makes the next press create a new object named from the
            // count, for example Line0 and then Line1.
            line = null;
            currLines++;
        }
        else if (Input.GetMouseButton(0) && line)
        {
            mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            mousePos.z = 0;
            line.SetPosition(1, mousePos);
        }
    }

    void createLine()
    {
        line = new GameObject("Line" + currLines).AddComponent<LineRenderer>();
    line.material = material;
        line.SetVertexCount(2);
        line.SetWidth(50.15f, 50.15f);
        line.useWorldSpace = true;
    }
   
}
