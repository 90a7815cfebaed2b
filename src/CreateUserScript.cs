using UnityEngine;

/// <summary>
/// Sign-up popup for the online ranking; NetworkMsgScript enables it when no ID is stored.
/// </summary>
public class CreateUserScript : MonoBehaviour
{
	void Start()
	{
		// Starts hidden, like NetworkMsgScript.
		this.enabled = false;
	}
}
