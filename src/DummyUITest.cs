/*
 * Button handlers that switch between the lobby, help and settings panels by toggling their active
 * state, and that load the "Lobby" scene on login.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DummyUITest : MonoBehaviour {

    public GameObject LobbyScreen;
    public GameObject FirstHelpScreen;
    public GameObject SecondHelpScreen;
    public GameObject ThirdHelpScreen;
    public GameObject SettingScreen;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void OnClickLoginButton()
    {
        // The name must match a scene included in the build, or loading fails.
        SceneManager.LoadScene("Lobby");
    }

    public void OnHelpButtonClick()
    {
        // Help opens with the lobby still active, while settings hide the lobby.
        FirstHelpScreen.SetActive(true);
        SettingScreen.SetActive(false);
        LobbyScreen.SetActive(true);
    }
    public void OnSettingButtonClick()
    {
        SettingScreen.SetActive(true);
        FirstHelpScreen.SetActive(false);
        LobbyScreen.SetActive(false);
    }

    public void OnSettingBackButtonClick()
    {
        LobbyScreen.SetActive(true);
        SettingScreen.SetActive(false);
        FirstHelpScreen.SetActive(false);
    }
}
