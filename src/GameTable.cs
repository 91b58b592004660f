/*
 * Starts the table of GameRoom: StartGame(roomName) makes roomName the table to join and loads the
 * GamePlay scene, where Teen_Patti joins that room in its zone and the table starts there. With no
 * room name there is no table to join, and a Popup says so.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameTable : MonoBehaviour
{
    public void StartGame(string roomName)
    {
        if (string.IsNullOrEmpty(roomName))
        {
            Popup.Show("No table was asked for.", "Ok", () => SceneManager.LoadScene("Lobby"));
            return;
        }
        LobbyServer.tableName = roomName;
        MyInfo.GameTableName = roomName;
        PlayerPrefs.SetString("tableName", roomName);
        if (SFS.currentZone == "Jpatti_pvt_Game")
            GamePlay.gameMode = SFS.currentZone;
        SceneManager.LoadScene("GamePlay");
    }
}
