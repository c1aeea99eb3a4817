/*
 * Shorthand constructors for Vector3 values.
 */
using UnityEngine;

public static class ExVector3
{
    /// <summary>
    /// 引数のサイズで。x,y,zを作って返す
    /// </summary>
    public static Vector3 New(float size)
    {
        var newvector = new Vector3(size, size, size);
        return newvector;
    }
    /// <summary>
    /// z is 1 rather than 0, so it suits scales: New(2, 3) gives (2, 3, 1).
    /// </summary>
    public static Vector3 New(float x, float y)
    {
        var newvector = new Vector3(x, y, 1);
        return newvector;
    }
    /// <summary>
    /// 指定したxの値
    /// </summary>
    public static Vector3 NewX(float x)
    {
        // The other axes are zero, which suits offsets along one axis.
        var newvector = new Vector3(x, 0, 0);
        return newvector;
    }
    /// <summary>
    /// 指定したyの値
    /// </summary>
    public static Vector3 NewY(float y)
    {
        var newvector = new Vector3(0, y, 0);
        return newvector;
    }
}
