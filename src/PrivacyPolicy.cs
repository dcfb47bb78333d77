/*
 * Shows the privacy panel at start when the policy was never accepted and
 * GameConstants.privacyCount has reached 3, then resets the count; accepting saves a PlayerPrefs
 * flag that keeps it hidden, while declining starts the ads without consent.
 */
using UnityEngine;

public class PrivacyPolicy : MonoBehaviour {


	public GameObject privacyPanel;
	public string privacyLink;

	// Use this for initialization
	void Start () {
		if (PlayerPrefs.GetInt (GameConstants.privacy) == 1) {
			privacyPanel.SetActive (false);
		} else {
			if (GameConstants.privacyCount >= 3) {
				togglePrivacyPanel (true);
				GameConstants.privacyCount = 0;
			}
		}
	}

	public void togglePrivacyPanel(bool val){
		if (val) {
			privacyPanel.SetActive (true);
		} else {
			privacyPanel.SetActive (false);
		}
	}


	public void acceptPolicy(){
		privacyPanel.SetActive (false);
		PlayerPrefs.SetInt (GameConstants.privacy, 1);
		PlayerPrefs.Save ();
	}

	public void declinePolicy(){
		privacyPanel.SetActive (false);
		TsAdsManager.initializeAllAdsWithoutConsent ();
	}

	public void visitWebsite(){
		Application.OpenURL (privacyLink);
	}
}
