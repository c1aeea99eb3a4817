using UnityEngine;

/// <summary>
/// The bomb label is referenced here but never updated.
/// </summary>
public class UIManager : MonoBehaviour
{
	[SerializeField] private UILabel bombTxt; 

	void	Start()
	{
	}

	// Update is called once per frame
	void Update ()
	{
	
	}
	
	public void UIInit()
	{
		
	}
}
