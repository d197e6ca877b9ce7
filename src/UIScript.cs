using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// In-level HUD; it polls the Player statics every frame rather than reacting to events.
/// </summary>
public class UIScript : MonoBehaviour
{
    public Text[] scoreText;                    // Text containing score
    public Text healthText;                     // Text containing player's health
    public Spawning spawnScript;                // Spawn script with clear level function
    public GameObject endPanel;           // Panel shown when the player dies

    private const string mainMenu = "mainMenu";
    private const string level = "sampleScene";

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        UpdatePlayerStatUI();
    }

    // Updates the health and score of the player in Level UI
    private void UpdatePlayerStatUI()
    {

        // Writes new strings every frame, even when the values have not changed.
        healthText.text = "Player Health : " + Player.player_health.ToString();
        foreach (Text sText in scoreText)
        {
            sText.text = "Score : " + Player.player_score.ToString();
        }

        // ACTIVATE END PANEL WHEN PLAYER DIES
        if(Player.player_health <= 0)
        {
            // The panel is reactivated every frame while health is at or below zero; it only stays
            // closed after ResetLevel has restored health.
            ToggleEndPanel(true);
        }
    }

    public void ToggleEndPanel(bool b)
    {
        endPanel.SetActive(b);
    }

    public void ResetLevel()
    {
        // ClearLevel restores health through ResetPlayer, so the panel stays closed on the next
        // frame.
        ToggleEndPanel(false);
        spawnScript.ClearLevel();
    }


    // LEVEL BUTTONS THAT WILL NEED TO BE DEFINED VIA INSPECTOR
    public void LoadMainMenu()
    {
        // The level's static score and health are not cleared here; only ResetPlayer clears them.
        SceneManager.LoadSceneAsync(mainMenu);
    }
}
