/*
 * Plays a timed splash sequence: a black cover sprite fades out over half a second, two sound
 * objects are enabled, and after one second a splash animation and delayed sound start. The cover
 * then fades back in, and the "Menu" scene loads at eight seconds.
 */
using UnityEngine;
using System.Collections;

public class _coverManager : MonoBehaviour {
	public GameObject soundSplash1;
	public GameObject soundSplash2;
	public Animator splash;
	public GameObject black;

	void Start () {
		StartCoroutine(FadeOut(black, 0.5f, 0));
		soundSplash1.SetActive (true);
		soundSplash2.SetActive (true);
		// animasiMain runs at 1s and starts a fade-in with a 5s delay lasting 2s, so the cover is
		// opaque around 8s, when ChangeScene fires.
		Invoke ("animasiMain", 1f);
		Invoke ("ChangeScene", 8f);
	}
	void animasiMain () {
		splash.SetBool ("animasiMain",true);
		soundSplash2.GetComponent<AudioSource> ().PlayDelayed (0.8f);	
		StartCoroutine(FadeIn(black, 2, 5f));
	}
	void ChangeScene(){
		Application.LoadLevel ("Menu");
	}

	IEnumerator FadeIn(GameObject go, float time, float delay)
	{
		yield return new WaitForSeconds(delay);    
		
		float rate = 1/time;
		
		
		// The cover must be reactivated here because FadeOut deactivates it when finished.
		go.SetActive (true);
		SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
		SpriteRenderer[] chs = go.GetComponentsInChildren<SpriteRenderer>();
		if(sr != null)
		{
			sr.color = new Color(sr.color.r,sr.color.g,sr.color.b, 0); 
		}
		if(chs != null){
			foreach(SpriteRenderer ch in chs)
			{
				ch.color = new Color(sr.color.r,sr.color.g,sr.color.b, 0);
			}
		}
		float temp = 0;
		while(sr.color.a < 1)
		{
			yield return null;
			// With time 2, rate is 0.5, so alpha rises about 0.5 per second from 0.
			temp = temp + (rate*Time.deltaTime);
			sr.color = new Color(sr.color.r,sr.color.g,sr.color.b, temp);
			foreach(SpriteRenderer ch in chs)
			{
				ch.color = new Color(sr.color.r,sr.color.g,sr.color.b, temp);
			}
		}
	}

	IEnumerator FadeOut(GameObject go, float time, float delay)
	{
		yield return new WaitForSeconds(delay);    
		
		float rate = 1/time;
		
		SpriteRenderer sr = go.GetComponent<SpriteRenderer>();
		SpriteRenderer[] chs = go.GetComponentsInChildren<SpriteRenderer>();
		if(sr != null)
		{
			sr.color = new Color(sr.color.r,sr.color.g,sr.color.b, 1); 
		}
		if(chs != null){
			foreach(SpriteRenderer ch in chs)
			{
				ch.color = new Color(sr.color.r,sr.color.g,sr.color.b, 1); 
			}
		}
		float temp = 1;
		while(sr.color.a > 0)
		{
			yield return null;
			// With time 0.5, rate is 2, so alpha drops to 0 in about half a second.
			temp = temp - (rate*Time.deltaTime);
			sr.color = new Color(sr.color.r,sr.color.g,sr.color.b, temp);
			foreach(SpriteRenderer ch in chs)
			{
				ch.color = new Color(sr.color.r,sr.color.g,sr.color.b, temp);
			}
		}
		go.SetActive (false);
	}
}
