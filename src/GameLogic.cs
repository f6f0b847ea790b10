using UnityEngine;

public class GameLogic : MonoBehaviour
{
	public GameObject ringArrow;	// Points toward a ring that is off screen
	
	public void ShowRingDir(Transform ring, bool show)
	{
		ringArrow.SetActive(show);
		
		if (show)
		{
			ringArrow.transform.LookAt(ring);
		}
	}
}
