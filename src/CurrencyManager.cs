/*
 * Holds a public GlobalScore and exposes the most recently awakened instance.
 */
using UnityEngine;

public class CurrencyManager : MonoBehaviour {

	//Singleton Instance
	public static CurrencyManager Instance { get; private set; }

	public int GlobalScore; 

	public void Awake()
	{
		Instance = this;
	}
}
