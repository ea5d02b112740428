using UnityEngine;

public class LeaderBoard : MonoBehaviour
{
	void Start() 
	{

	}

	void Update() {

	}

	public void SubmitScore()
	{
		
	}

}
