using UnityEngine;

/// <summary>
/// GEOMETRY OF 4D SPACE: THE TESSERACT, ITS ROTATIONS AND ITS PROJECTION TO 3D
/// </summary>
public static class UtilsGeom4D
{
    /// <summary>
    /// VERTICES OF THE TESSERACT, POINT 4G + C IS CORNER C OF SQUARE G
    /// SQUARES 0 AND 3, 1 AND 2 DIFFER IN Z; SQUARES 0 AND 1, 3 AND 2 DIFFER IN W
    /// </summary>
    public static readonly Vector4[] kTesseractPoints = new Vector4[]
    {
        // TOP FACE
        new Vector4(-1, -1, 1, 1), new Vector4(1, -1, 1, 1), new Vector4(1, 1, 1, 1), new Vector4(-1, 1, 1, 1),
        // INTERIOR TOP FACE
        new Vector4(-1, -1, 1, -1), new Vector4(1, -1, 1, -1), new Vector4(1, 1, 1, -1), new Vector4(-1, 1, 1, -1),
        // INTERIOR BOTTOM FACE
        new Vector4(-1, -1, -1, -1), new Vector4(1, -1, -1, -1), new Vector4(1, 1, -1, -1), new Vector4(-1, 1, -1, -1),
        // BOTTOM FACE
        new Vector4(-1, -1, -1, 1), new Vector4(1, -1, -1, 1), new Vector4(1, 1, -1, 1), new Vector4(-1, 1, -1, 1)
    };

    /// <summary>
    /// ROTATION MATRICES FOR EACH PLANE OF 4D SPACE, ANGLE IN RADIANS
    /// A POSITIVE ANGLE TURNS THE FIRST AXIS TOWARD THE SECOND
    /// </summary>
    public static Matrix4x4 CreateRotationMatrixXY(float angle)
    {
        return CreateRotationMatrix(0, 1, angle);
    }

    public static Matrix4x4 CreateRotationMatrixYZ(float angle)
    {
        return CreateRotationMatrix(1, 2, angle);
    }

    public static Matrix4x4 CreateRotationMatrixZX(float angle)
    {
        return CreateRotationMatrix(2, 0, angle);
    }

    public static Matrix4x4 CreateRotationMatrixXW(float angle)
    {
        return CreateRotationMatrix(0, 3, angle);
    }

    public static Matrix4x4 CreateRotationMatrixYW(float angle)
    {
        return CreateRotationMatrix(1, 3, angle);
    }

    public static Matrix4x4 CreateRotationMatrixZW(float angle)
    {
        return CreateRotationMatrix(2, 3, angle);
    }

    /// <summary>
    /// ROTATION IN THE PLANE OF AXES A AND B, LEAVING THE OTHER TWO AXES ALONE
    /// </summary>
    private static Matrix4x4 CreateRotationMatrix(int a, int b, float angle)
    {
        Matrix4x4 m = Matrix4x4.identity;
        m[a, a] = Mathf.Cos(angle);
        m[b, b] = Mathf.Cos(angle);
        m[b, a] = Mathf.Sin(angle);
        m[a, b] = -Mathf.Sin(angle);
        return m;
    }

    /// <summary>
    /// ROTATE THE POINTS, THEN PROJECT THEM IN PARALLEL FROM THE EYE (FROM) TOWARD THE POINT LOOKED AT (TO)
    /// VIEWING FRAME AS IN HOLLASCH, "FOUR-SPACE VISUALIZATION OF 4D OBJECTS" (1991), SECTION 4
    /// </summary>
    public static void ProjectTo3DParallel(Vector4[] points, Matrix4x4 rotation, ref Vector3[] result, float radius, Vector4 to, Vector4 from, Vector4 up, Vector4 over)
    {
        // 4D VIEWING FRAME
        Vector4 wd = (to - from).normalized;
        Vector4 wa = Cross4(up, over, wd).normalized;
        Vector4 wb = Cross4(over, wd, wa).normalized;
        Vector4 wc = Cross4(wd, wa, wb);

        for(int i = 0; i < points.Length; i++)
        {
            Vector4 p = rotation * points[i] - from;
            result[i] = new Vector3(Vector4.Dot(p, wa) / radius, Vector4.Dot(p, wb) / radius, Vector4.Dot(p, wc) / radius);
        }
    }

    /// <summary>
    /// 4D CROSS PRODUCT: ITS DOT PRODUCT WITH ANY X IS THE DETERMINANT OF THE ROWS X, U, V, T
    /// </summary>
    private static Vector4 Cross4(Vector4 u, Vector4 v, Vector4 t)
    {
        float a = v.x * t.y - v.y * t.x;
        float b = v.x * t.z - v.z * t.x;
        float c = v.x * t.w - v.w * t.x;
        float d = v.y * t.z - v.z * t.y;
        float e = v.y * t.w - v.w * t.y;
        float f = v.z * t.w - v.w * t.z;
        return new Vector4(
            u.y * f - u.z * e + u.w * d,
            -u.x * f + u.z * c - u.w * b,
            u.x * e - u.y * c + u.w * a,
            -u.x * d + u.y * b - u.z * a);
    }
}
