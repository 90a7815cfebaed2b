/*
 * Attached behaviour whose Start and Update methods do nothing.
 */
using UnityEngine;

public class IslandScript : MonoBehaviour
{
	private void Start()
	{
	}
	private void Update()
	{
	}
}
