using UnityEngine;

/// <summary>
/// Raises the particle renderer to sorting order 20 so the particles draw over other renderers with
/// lower orders.
/// </summary>
public class ParticleLayer : MonoBehaviour
{


    private ParticleSystem ps;
	// Use this for initialization
	void Start ()
	{
	    ps = GetComponent<ParticleSystem>();
	    ps.GetComponent<Renderer>().sortingOrder = 20;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
