/*
 * Extension methods for Transform that replace chosen parts of localPosition and keep the rest,
 * plus a helper that clones a prefab under a parent and resets its local placement.
 */
using UnityEngine;

public static class CSTransform {
    /// <summary>
    /// 指定の値にxの親（ローカル）座標を設定する
    /// </summary>
    public static void SetX(this Transform transform, float x)
    {
        // Vector3 is a struct, so localPosition must be rebuilt and assigned whole; changing one
        // component of the returned copy would not move the transform.
        var pos = new Vector3(x, transform.localPosition.y, transform.localPosition.z);
        transform.localPosition = pos;
    }

    /// <summary>
    /// 指定の値にyの親（ローカル）座標を設定する
    /// </summary>
    public static void SetY(this Transform transform, float y)
    {
        var pos = new Vector3(transform.localPosition.x, y, transform.localPosition.z);
        transform.localPosition = pos;
    }

    /// <summary>
    /// 指定の値にzの親（ローカル）座標を設定する
    /// </summary>
    public static void SetZ(this Transform transform, float z)
    {
        var pos = new Vector3(transform.localPosition.x, transform.localPosition.y, z);
        transform.localPosition = pos;
    }

    /// <summary>
    /// 指定の値にxとyの親（ローカル）座標を設定する
    /// </summary>
    public static void SetPosition(this Transform transform, float x, float y)
    {
        // z is kept from the current local position, so only the 2D placement changes.
        var pos = new Vector3(x, y, transform.localPosition.z);
        transform.localPosition = pos;
    }

    public static Transform InstantiateInParent(this Transform _parent, GameObject _clone)
    {
        var clone_object = (GameObject)GameObject.Instantiate(_clone);
        var clone = clone_object.transform;
        // Assigning parent keeps the world position, so local position and scale are reset
        // afterwards to put the clone at the parent's origin at unit scale.
        clone.parent = _parent;
        clone.localPosition = Vector3.zero;
        clone.localScale = new Vector3(1f, 1f, 1f);
        return clone;
    }
}
