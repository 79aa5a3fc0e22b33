using UnityEngine;

public class ParticleSortLayerScript : MonoBehaviour {
	public ParticleSystem particle;
	// Use this for initialization
	void Start () {
		particle.GetComponent<Renderer> ().sortingLayerName = "Foreground";
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
