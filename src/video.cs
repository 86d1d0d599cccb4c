/*
 * Starts preparing the video, checks once a second until it is ready, then shows its texture on
 * the raw image and plays it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Video;
using UnityEngine.UI;

public class video : MonoBehaviour
{
	public RawImage rawimage;
	public VideoPlayer videoplayer;

	// Use this for initialization
	void Start ()
	{
		StartCoroutine (playvideo ());
	}
	
	// Update is called once per frame
	void Update ()
	{

	}

	IEnumerator playvideo ()
	{
		videoplayer.Prepare ();
		// A single wait object is reused on every loop pass.
		WaitForSeconds waitForSecond = new WaitForSeconds (1);
		while (!videoplayer.isPrepared) {
			yield return waitForSecond;
		}

		rawimage.texture = videoplayer.texture;
		videoplayer.Play ();
	}
}
