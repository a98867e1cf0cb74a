/*
 * RUNS LINEOBJECT AND ROTATIONUPDATE IN THE STUB ENGINE ON A SCENE BUILT LIKE THE EXAMPLE'S, AND
 * CHECKS THE DRAWN POINTS AND THE ROTATION ANGLES FRAME BY FRAME. EACH TEST BUILDS A FRESH SCENE
 * AND DRIVES IT WITH ENGINE.RUNFRAME, WHOSE FIRST CALL RUNS START BEFORE UPDATE. THE EXPECTED
 * POINTS COME FROM UTILSGEOM4DTESTS.PARTS, AND ASSERTCLOSE COMPARES THEM.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneTests
{
    private static readonly Vector3 Cube = new Vector3(0, 0, 5);

    /// <summary>
    /// THE EXAMPLE'S SCENE: CAMERA, CUBE POSITION, LINE PREFAB, AND AN OBJECT AT THE ORIGIN WITH THE SCRIPTS
    /// </summary>
    private static GameObject BuildScene(bool withRotationUpdate, out LineObject lineObject)
    {
        // CAMERA.MAIN IS STATIC AND TAKES THE LAST CAMERA BUILT, SO EACH SCENE MAKES ITS OWN.
        new GameObject().AddComponent<Camera>();
        Transform cubePosition = new GameObject().transform;
        cubePosition.position = Cube;
        GameObject linePrefab = new GameObject();
        linePrefab.AddComponent<LineRenderer>();
        GameObject tesseract = new GameObject();
        // WITHOUT ROTATIONUPDATE THE ANGLES STAY AS THE TEST SETS THEM, SO THE DRAWN POINTS CAN BE
        // CHECKED UNROTATED.
        if(withRotationUpdate) tesseract.AddComponent<RotationUpdate>();
        lineObject = tesseract.AddComponent<LineObject>();
        lineObject.linePrefab = linePrefab;
        lineObject.cubePosition = cubePosition;
        return tesseract;
    }

    private static Vector3 Point(GameObject tesseract, int child, int index)
    {
        return tesseract.transform.GetChild(child).gameObject.GetComponent<LineRenderer>().GetPosition(index);
    }

    [Fact]
    public void DrawsTheProjectedTesseractAsTwentyLines()
    {
        GameObject tesseract = BuildScene(false, out LineObject lineObject);
        Engine.RunFrame(tesseract);

        Assert.Equal(20, tesseract.transform.childCount);
        for(int child = 0; child < 20; child++)
        {
            int[] part = UtilsGeom4DTests.Parts[child];
            Assert.Equal(part.Length, tesseract.transform.GetChild(child).gameObject.GetComponent<LineRenderer>().positionCount);
            for(int i = 0; i < part.Length; i++)
            {
                Vector4 p = UtilsGeom4D.kTesseractPoints[part[i]];
                // WITH NO ROTATION A POINT IS EXPECTED AT THE CUBE PLUS HALF OF (W, -Y, -X), E.G.
                // POINT 0 (-1,-1,1,1) AT (0.5, 0.5, 5.5).
                UtilsGeom4DTests.AssertClose(Cube + new Vector3(p.w / 2, -p.y / 2, -p.x / 2), Point(tesseract, child, i));
            }
        }

        // XY BY 90 DEGREES TURNS POINT 0 (-1,-1,1,1) TO (1,-1,1,1)
        lineObject.rotationXY = 90;
        Engine.RunFrame(tesseract);
        // (1,-1,1,1) THEN MAPS TO THE CUBE PLUS (1/2, 1/2, -1/2).
        UtilsGeom4DTests.AssertClose(Cube + new Vector3(0.5f, 0.5f, -0.5f), Point(tesseract, 0, 0));
    }

    [Fact]
    public void SpinsEachFrameAndATouchStepsTheSpeed()
    {
        GameObject tesseract = BuildScene(true, out LineObject lineObject);
        // INPUT.TOUCHES IS STATIC AND MAY STILL HOLD TOUCHES FROM ANOTHER TEST, SO IT IS CLEARED
        // BEFORE THE TWO PLAIN FRAMES.
        Input.touches = new Touch[0];
        Engine.RunFrame(tesseract);
        Engine.RunFrame(tesseract);
        // TWO UNTOUCHED FRAMES LEAVE XY, ZX AND YW AT -6, SO EACH FRAME ADDS -3 TO THEM, AND THE
        // OTHER THREE PLANES STAY AT 0.
        Assert.Equal(new[] { -6f, 0, -6, 0, -6, 0 }, new[] { lineObject.rotationXY, lineObject.rotationYZ, lineObject.rotationZX,
            lineObject.rotationXW, lineObject.rotationYW, lineObject.rotationZW });

        // RUNS ONE FRAME WITH THE GIVEN TOUCH PHASES AND RETURNS HOW MUCH ROTATIONXY CHANGED IN
        // IT.
        float Step(TouchPhase[] phases)
        {
            float before = lineObject.rotationXY;
            Input.touches = phases.Select(phase => new Touch { phase = phase }).ToArray();
            Engine.RunFrame(tesseract);
            return lineObject.rotationXY - before;
        }
        // THE SPEED ADDED IN A FRAME IS THE ONE SET BY THE FRAME BEFORE
        TouchPhase[] began = { TouchPhase.Began };
        // EACH BEGAN TOUCH RAISES THE SPEED BY 1 FROM -3 UP TO 3, THEN WRAPS IT TO -3. THE EIGHTH
        // BEGAN STILL ADDS -3 BUT LEAVES THE SPEED AT -2.
        Assert.Equal(new[] { -3f, -2, -1, 0, 1, 2, 3, -3 }, Enumerable.Range(0, 8).Select(_ => Step(began)));
        TouchPhase[][] others = { new[] { TouchPhase.Moved }, new[] { TouchPhase.Ended }, new TouchPhase[0] };
        // MOVED, ENDED OR NO TOUCH LEAVE THE SPEED AT -2, SO ONLY A BEGAN TOUCH CHANGES IT.
        Assert.Equal(new[] { -2f, -2, -2 }, others.Select(Step));
    }
}
