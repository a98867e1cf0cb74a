using UnityEngine;

/// <summary>
/// Class placed beside the line object to update the rotation of the cube
/// </summary>
public class RotationUpdate : MonoBehaviour
{
    /// <summary>
    /// LINE OJBECT COMPONENT 
    /// </summary>
    private LineObject lo;

    /// <summary>
    /// CAMERA TRANSFORM
    /// </summary>
    private Transform cam;

    /// <summary>
    /// MINIMUM ROTATION
    /// </summary>
    public float minW = -3f;

    /// <summary>
    /// DELTA OF ROTATION
    /// </summary>
    public float deltaW = 1f;

    /// <summary>
    /// MAX ROTATION PER FRAME
    /// </summary>
    public float maxW = 3f;
    
    /// <summary>
    /// CURRENT W
    /// </summary>
    private float w;

    /// <summary>
    /// VERTICES OF THE CUBES
    /// </summary>
    private Vector3[] vertices;
    
    // Start is called before the first frame update
    void Start()
    {
        // STORE THE MAIN CAMERA TRANSFORM
        cam = Camera.main.transform;
        // The spin starts at the minimum speed, which at the default of -3 turns the cube
        // backwards.
        w = minW;
        // INITATIE OJBECT PROPERTIES FOR THE CUBE
        lo = this.gameObject.GetComponent<LineObject>();
    }

    // Update is called once per frame
    void Update()
    {
        // INITIATE THE ANGLES TO W
        // THE CUBE THE ROTATES IN AN INFINITE CONSTANT SPIN
        lo.rotationXY += w;
        // Only the XY, ZX and YW planes are driven; the other three angles stay at their inspector
        // values.
        lo.rotationZX += w;
        lo.rotationYW += w;
        // IF USER PRESSES THE SCREEN
        foreach(Touch touch in Input.touches) {
            // INCREASE THE SPEED OF THE 4D SPIN
            if (touch.phase == TouchPhase.Began)
            {
                // Each new touch steps the speed up, e.g. -3, -2, ... 3, and the step after 3
                // wraps back to -3.
                if (w + deltaW <= maxW)
                {
                    w = w + deltaW;
                }
                else
                {
                    w = minW;
                }
            }
        }
    }
}
