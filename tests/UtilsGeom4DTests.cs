/*
 * CHECKS UTILSGEOM4D DIRECTLY. THE POINT TABLE AND THE DRAWING ORDER IN PARTS MUST FORM THE
 * TESSERACT'S EDGES. EACH PLANE ROTATION MUST TURN THE RIGHT AXES, AND THE PARALLEL PROJECTION
 * MUST MAP KNOWN POINTS THROUGH THE VIEWING FRAME. SCENETESTS SHARES PARTS AND ASSERTCLOSE TO
 * CHECK THE SAME POINTS AS LINEOBJECT DRAWS THEM.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class UtilsGeom4DTests
{
    /// <summary>
    /// THE TESSERACT POINTS OF LINEOBJECT'S 20 CHILDREN, IN THE ORDER ITS UPDATE DRAWS THEM: 4 SQUARES, THEN 16 LINES
    /// </summary>
    internal static readonly int[][] Parts =
    {
        new[] { 0, 1, 2, 3 }, new[] { 4, 5, 6, 7 }, new[] { 8, 9, 10, 11 }, new[] { 12, 13, 14, 15 },
        new[] { 0, 12 }, new[] { 1, 13 }, new[] { 3, 15 }, new[] { 2, 14 },
        new[] { 4, 8 }, new[] { 5, 9 }, new[] { 7, 11 }, new[] { 6, 10 },
        new[] { 0, 4 }, new[] { 1, 5 }, new[] { 3, 7 }, new[] { 2, 6 },
        new[] { 12, 8 }, new[] { 13, 9 }, new[] { 15, 11 }, new[] { 14, 10 }
    };

    internal static void AssertClose(Vector3 expected, Vector3 actual)
    {
        // EACH COORDINATE IS COMPARED ROUNDED TO 4 DECIMAL PLACES, WHICH ABSORBS THE FLOAT ERROR
        // OF SIN AND COS AT 90 DEGREES.
        Assert.Equal(expected.x, actual.x, 4);
        Assert.Equal(expected.y, actual.y, 4);
        Assert.Equal(expected.z, actual.z, 4);
    }

    private static float[] Coordinates(Vector4 v) => new[] { v.x, v.y, v.z, v.w };

    [Fact]
    public void PointOrderFitsTheEdgesLineObjectDraws()
    {
        Vector4[] points = UtilsGeom4D.kTesseractPoints;
        // THE 4 SQUARES GIVE 16 EDGES, AND WITH THE 16 LINES THAT MAKES 32, THE TESSERACT'S EDGE
        // COUNT.
        var edges = Parts.SelectMany(p => p.Length == 4 ? p.Select((c, i) => new[] { c, p[(i + 1) % 4] }) : new[] { p });
        foreach(int[] edge in edges)
        {
            float[] a = Coordinates(points[edge[0]]), b = Coordinates(points[edge[1]]);
            // TESSERACT EDGES JOIN CORNERS THAT DIFFER IN EXACTLY ONE COORDINATE.
            Assert.Equal(1, Enumerable.Range(0, 4).Count(k => a[k] != b[k]));
        }
        // THE TABLE HOLDS 16 DIFFERENT CORNERS, AS MANY AS A TESSERACT HAS.
        Assert.Equal(16, points.Select(p => (p.x, p.y, p.z, p.w)).Distinct().Count());
    }

    [Fact]
    public void EachRotationTurnsItsFirstAxisOntoItsSecondAndLeavesTheOthers()
    {
        var planes = new (Func<float, Matrix4x4> create, int first, int second)[]
        {
            (UtilsGeom4D.CreateRotationMatrixXY, 0, 1), (UtilsGeom4D.CreateRotationMatrixYZ, 1, 2),
            (UtilsGeom4D.CreateRotationMatrixZX, 2, 0), (UtilsGeom4D.CreateRotationMatrixXW, 0, 3),
            (UtilsGeom4D.CreateRotationMatrixYW, 1, 3), (UtilsGeom4D.CreateRotationMatrixZW, 2, 3)
        };
        foreach(var (create, first, second) in planes)
        {
            Matrix4x4 m = create(Mathf.Deg2Rad * 90);
            for(int axis = 0; axis < 4; axis++)
            {
                float[] expected = new float[4];
                // AT 90 DEGREES THE FIRST AXIS GOES TO +SECOND AND THE SECOND AXIS TO -FIRST. FOR
                // ZX, Z BECOMES +X AND X BECOMES -Z.
                if(axis == first) expected[second] = 1;
                else if(axis == second) expected[first] = -1;
                else expected[axis] = 1;
                float[] turned = Coordinates(m * new Vector4(axis == 0 ? 1 : 0, axis == 1 ? 1 : 0, axis == 2 ? 1 : 0, axis == 3 ? 1 : 0));
                for(int k = 0; k < 4; k++)
                {
                    Assert.Equal(expected[k], turned[k], 4);
                }
            }
        }
    }

    [Fact]
    public void ProjectionLooksFromTheEyeAtTheCubeAfterTheRotation()
    {
        Vector3[] result = new Vector3[2];
        Vector4[] points = { new Vector4(1, 2, 3, 4), new Vector4(1, 0, 0, 0) };
        // WITH THE EYE AT THE ORIGIN LOOKING DOWN +Z, UP ALONG Y AND OVER ALONG X, THE FRAME COMES
        // OUT AS WA = (0,0,0,1), WB = (0,-1,0,0) AND WC = (-1,0,0,0). A POINT THEREFORE MAPS TO
        // (W, -Y, -X) / 2, AND ITS Z, WHICH LIES ALONG THE VIEW, IS DROPPED.
        UtilsGeom4D.ProjectTo3DParallel(points, Matrix4x4.identity, ref result, 2f,
            new Vector4(0, 0, 5, 0), new Vector4(0, 0, 0, 0), new Vector4(0, 1, 0, 0), new Vector4(1, 0, 0, 0));
        // (1,2,3,4) GIVES (4, -2, -1) / 2.
        AssertClose(new Vector3(2, -1, -0.5f), result[0]);
        AssertClose(new Vector3(0, 0, -0.5f), result[1]);

        // (1,0,0,0) TURNS TO (0,1,0,0), SEEN FROM AN EYE MOVED TO Y = 2
        UtilsGeom4D.ProjectTo3DParallel(points, UtilsGeom4D.CreateRotationMatrixXY(Mathf.Deg2Rad * 90), ref result, 2f,
            new Vector4(0, 2, 5, 0), new Vector4(0, 2, 0, 0), new Vector4(0, 1, 0, 0), new Vector4(1, 0, 0, 0));
        // THE EYE AND THE POINT LOOKED AT BOTH MOVE BY THE SAME AMOUNT, SO THE FRAME IS UNCHANGED.
        // (0,1,0,0) MINUS THE EYE IS (0,-1,0,0), WHICH MAPS TO (0, 1, 0) / 2.
        AssertClose(new Vector3(0, 0.5f, 0), result[1]);
    }
}
