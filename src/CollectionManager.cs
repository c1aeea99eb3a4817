using UnityEngine;

public class CollectionManager : MonoBehaviour
{

    [SerializeField]
    private UnityEngine.GameObject serifuGO;
    // Use this for initialization
    void Start()
    {
        
        serifuGO.SetActive(false);

    }

    // Update is called once per frame
    void Update()
    {
    }


    /// <summary>
    /// Shows or hides the speech bubble, which Start leaves hidden.
    /// </summary>
    public void DspSerifu()
    {
        serifuGO.SetActive(!serifuGO.activeSelf);
    }

}
