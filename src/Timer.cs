/*
 * Counts down from a per-level duration chosen in Start, writing the remaining time as
 * minutes:seconds to text and setting GameConstants.isLevelFail once one second or less is left.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
	public bool stop = false;

	float minutes;
	float seconds;

	public Text text;

	public float timeLeft = 300f;

	public void startTimer (float from)
	{
		stop = false;
		timeLeft = from;
		// Called directly so the text shows the new time before the first frame.
		Update ();
		StartCoroutine (updateCoroutine ());
	}

	void Update ()
	{
		

		if (stop) {
			return;
		} else {
			
			timeLeft -= Time.deltaTime;
			minutes = Mathf.Floor (timeLeft / 60);
			// Example: timeLeft 125.2 gives minutes 2 and seconds 5.2, shown as 2:05.
			seconds = (timeLeft % 60);

		}

		// Keeps a value like 59.7 from rounding to 60 in the display.
		if (seconds > 59) {
			seconds = 59;
		}
		// Negative time freezes the timer at 0:00.
		if (minutes < 0) {
			stop = true;
			minutes = 0;
			seconds = 0;
		}


		text.text = string.Format ("{0:0}:{1:00}", minutes, seconds);

		if (timeLeft <= 1f) {
			GameConstants.isLevelFail = true;
		}
	}

	IEnumerator updateCoroutine ()
	{
		while (!stop) {
			text.text = string.Format ("{0:0}:{1:00}", minutes, seconds);
			yield return new WaitForSeconds (0.2f);
		}
	}

	void Start ()
	{
		switch (GameConstants.activeLevel) { 
		case 1:
			startTimer (480f);
			break;
		case 2:
			startTimer (270f);
			break;
		case 3:
			startTimer (240f);
			break;
		case 4:
			startTimer (360f);
			break;
		case 5:
			startTimer (330f);
			break;
		case 6:
			startTimer (360f);
			break;
		case 7:
			startTimer (330f);
			break;
		case 8:
			startTimer (320f);
			break;
		case 9:
			startTimer (300f);
			break;
		case 10:
			startTimer (300f);
			break;
		default:
			startTimer (300f);
			break;
		}
	}
}
