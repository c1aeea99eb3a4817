/*
 * Ends fever mode on GameController, then destroys this object's parent, taking the fever stage
 * with it.
 */
using UnityEngine;

public class FeeverEnd : MonoBehaviour
{

    public FeeverEnd()
    { }//end_FeeverEnd

    public void FeeverEndFunc()
    {
        GameObject.Find("GameController").GetComponent<GameController>().FinishFeever();
        Destroy(transform.parent.gameObject);
    }
}
