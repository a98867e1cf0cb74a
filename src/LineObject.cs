using System;
using UnityEngine;

/// <summary>
/// Object which draws the 4D cube as a 3D representation 
/// </summary>
public class LineObject : MonoBehaviour
{
    /// <summary>
    /// COLOUR DEFINITION FOR POINTS & LINES
    /// </summary>
    public Color c1 = Color.yellow;
    /// <summary>
    /// c1 and c2 are never applied in this class, so line colours come from whatever the prefab's
    /// LineRenderer is set to.
    /// </summary>
    public Color c2 = Color.red;
    public int lengthOfLineRenderer = 20;
    public float radius = 2f;

    /// <summary>
    /// VERTICES OF THE TESSERACT
    /// </summary>
    private Vector3[] vertices;

    /// <summary>
    /// PREFAB OF THE LINE RENDERER
    /// </summary>
    public GameObject linePrefab;

    /// <summary>
    /// POINT WHICH DETERMINES WHERE THE CUBE IS IN WORLD SPACE
    /// </summary>
    public Transform cubePosition;

    /// <summary>
    /// CHILDREN OF THE LINE OBJECT 
    /// </summary>
    private GameObject[] children = new GameObject[20];

    /// <summary>
    /// DRAW A LINE BETWEEN TWO POINTS, OFFSET BY THE CUBE POSITION
    /// </summary>
    public void CreateLine(Vector3[] vectors, GameObject child)
    {
        // Assumes the prefab carries a LineRenderer; a child without one fails here with a null
        // reference.
        LineRenderer lr = child.GetComponent<LineRenderer>();
        lr.positionCount = 2;
        for(int i = 0; i < 2; i++)
        {
            // This writes the offset into the caller's array, so passing the shared vertices array
            // would shift every later edge by the cube position again.
            vectors[i] = vectors[i] + cube;
        }
        // SetPositions uses the positionCount set above, so passing two points is enough even
        // though the array could be longer.
        lr.SetPositions(vectors);
    }

    /// <summary>
    /// DRAW A SQUARE THROUGH FOUR POINTS, OFFSET BY THE CUBE POSITION
    /// </summary>
    public void CreateSquare(Vector3[] vectors, GameObject child)
    {
        LineRenderer lr = child.GetComponent<LineRenderer>();
        // Four points with no loop closure draw only three sides of the square; the fourth edge
        // appears only if the prefab's LineRenderer has loop enabled.
        lr.positionCount = 4;
        for(int i = 0; i < 4; i++)
        {
            vectors[i] = vectors[i] + cube;
        }


        // Every point has already been moved by the cube position, e.g. a vertex at (1,0,0) with
        // the cube at (0,2,5) is drawn at (1,2,5).
        lr.SetPositions(vectors);
    }

    /// <summary>
    /// SET A SINGLE VERTEX OF THE CUBE
    /// </summary>
    public void verticesSet(Vector3 set, int index)
    {
        // No bounds check; index must be below the tesseract point count or this throws.
        vertices[index] = set;
    }

    /// <summary>
    /// POSITION OF THE CUBE IN WORLD SPACE
    /// </summary>
    private Vector3 cube;

    /// <summary>
    /// ROTATION ANGLES IN DEGREES FOR EACH PLANE OF 4D SPACE
    /// THESE ARE TURNED INTO ROTATION MATRICES
    /// </summary>
    public float rotationXY;    
    public float rotationYZ;
    public float rotationZX;
    public float rotationXW;
    public float rotationYW;
    public float rotationZW;

    /// <summary>
    /// SEPARATED BY TYPE, THE CUBE IS DRAWN WITH 4 SQUARES AND 16 LINES
    /// </summary>
    // SQUARES
    private Vector3[] topface;
    private Vector3[] interiorTopface;
    private Vector3[] interiorBottomface;
    private Vector3[] bottomface;

    // VERTICAL LINES - OUTSIDE
    private Vector3[] outBackLeft;
    private Vector3[] outBackRight;
    private Vector3[] outFrontLeft;
    private Vector3[] outFrontRight;

    // VERTICAL LINES - INSIDE
    private Vector3[] inBackLeft;
    private Vector3[] inBackRight;
    private Vector3[] inFrontLeft;
    private Vector3[] inFrontRight;

    // SLANTED LINES

    private Vector3[] slantTBackLeft;
    private Vector3[] slantTBackRight;
    private Vector3[] slantTFrontLeft;
    private Vector3[] slantTFrontRight;

    private Vector3[] slantBBackLeft;
    private Vector3[] slantBBackRight;
    private Vector3[] slantBFrontLeft;
    private Vector3[] slantBFrontRight;

    /// <summary>
    /// LINERENDERER USED TO DRAW LINES
    /// </summary>
    private LineRenderer lr;

    // Start is called before the first frame update
    void Start()
    {
        // INITIATE VERTICES FROM GEOM.CODE
        vertices = new Vector3[UtilsGeom4D.kTesseractPoints.Length];
        // CREATE 20 LINES
        for(int i = 0; i < 20; i++)
        {
            // Exactly 20 children are created to match the 4 squares and 16 lines that Update
            // assigns by index 0 to 19.
            children[i] = Instantiate(linePrefab);
            children[i].transform.SetParent(this.transform);
        }
        // The cube position is read once at start, so later movement of cubePosition does not move
        // where the lines are offset to.
        cube = cubePosition.position;
    }

    // UPDATE IS CALLED ONCE PER FRAME
    void Update()
    {
        // CONSTRUCT ROTATION MATRICES
        Matrix4x4 matRotXY = UtilsGeom4D.CreateRotationMatrixXY(Mathf.Deg2Rad * rotationXY);
        // Each angle is stored in degrees and converted here, so values may grow without limit and
        // still wrap as rotations.
        Matrix4x4 matRotYZ = UtilsGeom4D.CreateRotationMatrixYZ(Mathf.Deg2Rad * rotationYZ);
        Matrix4x4 matRotZX = UtilsGeom4D.CreateRotationMatrixZX(Mathf.Deg2Rad * rotationZX);
        Matrix4x4 matRotXW = UtilsGeom4D.CreateRotationMatrixXW(Mathf.Deg2Rad * rotationXW);
        Matrix4x4 matRotYW = UtilsGeom4D.CreateRotationMatrixYW(Mathf.Deg2Rad * rotationYW);
        Matrix4x4 matRotZW = UtilsGeom4D.CreateRotationMatrixZW(Mathf.Deg2Rad * rotationZW);

        // APPLY TO THE ORIENTATION OF THE CUBE
        Matrix4x4 trans =  matRotXY * matRotYZ * matRotZX * matRotXW * matRotYW * matRotZW ;

        // GET THE POSITIONS OF THE OBJECTS IN SPACE TO APPLY TO THE CUBE
        Vector3 position = this.transform.position;
        Vector3 positionOfCube = cubePosition.position;

        // These live axes of cubePosition set the projection orientation each frame, even though
        // the offset itself stays fixed from Start.
        Vector3 characterUp = cubePosition.up;
        Vector3 characterSide = cubePosition.right;

        // BUILD 4D VECTORS FROM THE 3D POSITIONS AND AXES, WITH W SET TO 0
        
        Vector4 rMin = new Vector4(position.x,position.y,position.z,0);

        // W is zeroed because these are 3D world positions and directions fed into a 4D projection
        // routine.
        Vector4 rMax = new Vector4(positionOfCube.x,positionOfCube.y,positionOfCube.z,0);

        Vector4 up = new Vector4(characterUp.x,characterUp.y, characterUp.z, 0);

        Vector4 side = new Vector4(characterSide.x, characterSide.y, characterSide.z, 0);

        // PROJECT THE ROTATED TESSERACT POINTS TO 3D USING A PARALLEL PROJECTION
        UtilsGeom4D.ProjectTo3DParallel(UtilsGeom4D.kTesseractPoints, trans, ref vertices, radius, rMax, rMin, up, side);

        // EACH LINE RENDERER CHILD IS GIVEN THE VERTICES OF ITS PART OF THE CUBE

        topface = new Vector3[4];
        // Vertices 0-3, 4-7, 8-11 and 12-15 form the four squares; the edge lists below rely on
        // this grouping.
        Array.Copy(vertices, 0, topface, 0, 4);
        CreateSquare(topface, children[0]);

        interiorTopface = new Vector3[4];
        Array.Copy(vertices, 4, interiorTopface, 0, 4);
        CreateSquare(interiorTopface, children[1]);

        interiorBottomface = new Vector3[4];
        Array.Copy(vertices, 8, interiorBottomface, 0, 4);
        CreateSquare(interiorBottomface, children[2]);

        bottomface = new Vector3[4];
        Array.Copy(vertices, 12, bottomface, 0, 4);
        CreateSquare(bottomface, children[3]);

        // VERTICAL LINES - OUTSIDE
        outBackLeft = new Vector3[2];
        // Outer verticals join each corner of square 0-3 to the matching corner of square 12-15.
        outBackLeft[0] = vertices[0];
        outBackLeft[1] = vertices[12];
        CreateLine(outBackLeft, children[4]);

        outBackRight = new Vector3[2];
        outBackRight[0] = vertices[1];
        outBackRight[1] = vertices[13];
        CreateLine(outBackRight, children[5]);

        outFrontLeft = new Vector3[2];
        outFrontLeft[0] = vertices[3];
        outFrontLeft[1] = vertices[15];
        CreateLine(outFrontLeft, children[6]);

        outFrontRight = new Vector3[2];
        outFrontRight[0] = vertices[2];
        outFrontRight[1] = vertices[14];
        CreateLine(outFrontRight, children[7]);

        // VERTICAL LINES - INSIDE
        inBackLeft = new Vector3[2];
        // Inner verticals join square 4-7 to square 8-11 with the same corner offsets.
        inBackLeft[0] = vertices[4];
        inBackLeft[1] = vertices[8];
        CreateLine(inBackLeft, children[8]);

        inBackRight = new Vector3[2];
        inBackRight[0] = vertices[5];
        inBackRight[1] = vertices[9];
        CreateLine(inBackRight, children[9]);

        inFrontLeft = new Vector3[2];
        inFrontLeft[0] = vertices[7];
        inFrontLeft[1] = vertices[11];
        CreateLine(inFrontLeft, children[10]);

        inFrontRight = new Vector3[2];
        inFrontRight[0] = vertices[6];
        inFrontRight[1] = vertices[10];
        CreateLine(inFrontRight, children[11]);

        // SLANTED LINES

        slantTBackLeft = new Vector3[2];
        // Slanted lines join each outer square's corner to the matching inner square's corner, top
        // to 4-7 and bottom to 8-11.
        slantTBackLeft[0] = vertices[0];
        slantTBackLeft[1] = vertices[4];
        CreateLine(slantTBackLeft, children[12]);

        slantTBackRight = new Vector3[2];
        slantTBackRight[0] = vertices[1];
        slantTBackRight[1] = vertices[5];
        CreateLine(slantTBackRight, children[13]);

        slantTFrontLeft = new Vector3[2];
        slantTFrontLeft[0] = vertices[3];
        slantTFrontLeft[1] = vertices[7];
        CreateLine(slantTFrontLeft, children[14]);

        slantTFrontRight = new Vector3[2];
        slantTFrontRight[0] = vertices[2];
        slantTFrontRight[1] = vertices[6];
        CreateLine(slantTFrontRight, children[15]);

        slantBBackLeft = new Vector3[2];
        slantBBackLeft[0] = vertices[12];
        slantBBackLeft[1] = vertices[8];
        CreateLine(slantBBackLeft, children[16]);

        slantBBackRight = new Vector3[2];
        slantBBackRight[0] = vertices[13];
        slantBBackRight[1] = vertices[9];
        CreateLine(slantBBackRight, children[17]);

        slantBFrontLeft = new Vector3[2];
        slantBFrontLeft[0] = vertices[15];
        slantBFrontLeft[1] = vertices[11];
        CreateLine(slantBFrontLeft, children[18]);

        slantBFrontRight = new Vector3[2];
        slantBFrontRight[0] = vertices[14];
        slantBFrontRight[1] = vertices[10];
        CreateLine(slantBFrontRight, children[19]);

    }
}
