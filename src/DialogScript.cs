/*
 * Shows the level's objective in a dialog box and toggles it against the main canvas. Start picks
 * the text from GameConstants.activeLevel. scaleUp shows a message, calls scaleDown 3.5 s later to
 * set the animator's "complete" flag, and hideDialog then hides the box 1.2 s after that.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogScript : MonoBehaviour
{
	public Text dialogText;
	public GamePlayManager gpm;

	void Start ()
	{
		// Levels outside 1 to 10 match no case and keep whatever text the scene assigned.
		switch(GameConstants.activeLevel)
		{
		case 1:
			dialogText.text = "Execute Total 5 Alien Sci Fi Robots !!";
			break;
		case 2:
			dialogText.text = "Execute Total 2 Alien Sci Fi Robots !! !";
			break;
		case 3:
			dialogText.text = "Execute Total 3 Alien Sci Fi Robots !!!";
			break;
		case 4:
			dialogText.text = "Execute Total 4 Alien Sci Fi Robots !!";
			break;
		case 5:
			dialogText.text = "Execute Total 6 Alien Sci Fi Robots !!!";
			break;
		case 6:
			dialogText.text = "Execute Total 7 Alien Sci Fi Robots !!!";
			break;
		case 7:
			dialogText.text = "Execute Total 6 Alien Sci Fi Robots !!!";
			break;
		case 8:
			dialogText.text = "Kill Total 7 Terrorists, 2 terrorists are on one building, 2 terrorists are on next building and 3 terrorists are guarding their boss car !";
			break;
		case 9:
			dialogText.text = "Escape From the Main Gate, Knock Out Any Terrorist in Your Way!";
			break;
		case 10:
			dialogText.text = "Your Hero has Gone Berserk! Kill 5 Public Civilians!";
			break;
		
		}
	}
	
	/// <summary>
	/// Unlike hideDialog, this also brings back the minimap canvas.
	/// </summary>
	public void hideObjBox()
	{
		gameObject.SetActive(false);
		gpm.mainCanvas.SetActive (true);
		gpm.miniMapCanvas.SetActive (true);
	}

	public void showObjBox(string textToShow)
	{
		gpm.mainCanvas.SetActive (false);
		dialogText.text = textToShow;
		gameObject.SetActive(true);
	}

	public void scaleDown()
	{
		gameObject.GetComponentInChildren<Animator> ().SetBool ("complete",true);
		Invoke ("hideDialog", 1.2f);

	}

	public void scaleUp(string textToDisplay)
	{
			gpm.mainCanvas.SetActive (false);
			gameObject.SetActive (true);
		dialogText.text = textToDisplay;
		// "complete" is reset to false so the show animation can play again after an earlier
		// scaleDown.
		gameObject.GetComponentInChildren<Animator>().SetBool("complete",false);

		Invoke ("scaleDown", 3.5f);
	}

	public void hideDialog()
	{
		gameObject.SetActive (false);
		gpm.mainCanvas.SetActive (true);
	}

}
