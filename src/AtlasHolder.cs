using UnityEngine;

public class AtlasHolder : MonoBehaviour
{
    public UIAtlas[] enemyAtlasArr;

	// Use this for initialization
	void Start ()
    {

    }
    // Update is called once per frame
    void Update() { }

    /// <summary>
    /// num must be a valid index into enemyAtlasArr, or this throws.
    /// </summary>
    public UIAtlas GetUIAtlasFunc(int num)
    {
        return enemyAtlasArr[num];   
    }


}
