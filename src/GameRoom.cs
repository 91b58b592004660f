/*
 * Starts a game scene by showing the loading screen and passing a room name to table.StartGame,
 * and keeps a rolling log of stage notes for display. On Start, the room name comes from
 * PlayerPrefs. If that name is empty while SFS reports a connection, the player is sent back to
 * the Lobby scene through a popup instead. The editor path logs in with the names picked in two
 * dropdowns and then starts the table. The note list is static, so it is shared by every GameRoom
 * and survives scene reloads within the same run.
 */
using UnityEngine; using System.Collections; using System.Collections.Generic; using System; using UnityEngine.UI; using UnityEngine.SceneManagement;

public class GameRoom : MonoBehaviour
{   
    public GameTable table;
    public string gameZone;
    public Dropdown usernameEditorRef;
    public Dropdown roomEditorRef;

    [Space]
    public GameObject loadingScreen;

    [Space]
    public UISlideOut stageNotesSlideout;
    public Text stageNotesText;
    public Text lastStageNoteText;
    private int maxStageNotesCount = 10;
    private static List<string> stageNotes = new List<string>();

    void Start()
    {
        InitializeGame();
    }

    public void InitializeGame_Editor()
    {
        ShowLoadingScreen();

        // table.StartGame runs only inside the delegate handed to SFS.Login, so the room picked in
        // the second dropdown is requested only once that delegate is invoked.
        SFS.Login(usernameEditorRef.options[usernameEditorRef.value].text, "EDITOR_PASSWORD_PLACEHOLDER", gameZone, 
            delegate
            {
                table.StartGame(roomEditorRef.options[roomEditorRef.value].text);
            }
        , null);
    }
	private void InitializeGame ()
    {
        ShowLoadingScreen();

        string requestedRoomName = PlayerPrefs.GetString("RequestedSFSRoomValue");

        // This error path is taken only when the stored name is empty and a connection exists; the
        // return keeps table.StartGame from being called with no room.
        if (string.IsNullOrEmpty(requestedRoomName) && SFS.connectedToServer)
        {
            Delayed.Function (
                delegate
                {
                    Popup.Show("Something went wrong.\nPlease try again.", "Ok",
                        delegate
                        {
                            SceneManager.LoadScene("Lobby");
                        }
                    );
                }
            , 1.0f);
            return;
        } 

        table.StartGame(requestedRoomName);

    }

    public void ShowLoadingScreen ()
    {
        if (loadingScreen != null)
            loadingScreen.SetActive(true);
    }
    public void HideLoadingScreen()
    {
        loadingScreen.SetActive(false);
    }

    /// <summary>
    /// The note must be a string or null, because it is cast directly. Each call rebuilds the full
    /// text from the list and shows the newest entry on its own.
    /// </summary>
    public void AddStageNote(object note)
    {
         stageNotes.Add((string)note + "\n");
         // The cap keeps the last ten notes: when an eleventh note arrives, the count becomes 11
         // and the oldest entry is dropped.
         if (stageNotes.Count > maxStageNotesCount)
             stageNotes.RemoveAt(0);

         stageNotesText.text = string.Empty;
         for (int i = 0; i < stageNotes.Count; i++)
             stageNotesText.text += stageNotes[i];

         lastStageNoteText.text = stageNotes[stageNotes.Count - 1];
    }



}
