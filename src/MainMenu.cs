using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    private const string mainMenu = "mainMenu";
    /// <summary>
    /// Scene names must match the build settings exactly, including case.
    /// </summary>
    private const string level = "sampleScene";

    public GameObject mainPanel;              // Panel containing entire main menu
    public GameObject creditsPanel;           // Credits Panel

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void QuitButton()
    {
        Application.Quit();
    }

    public void CreditsButton()
    {
        // Exactly one of the two panels is active at a time; both buttons swap them together.
        mainPanel.SetActive(false);
        creditsPanel.SetActive(true);
    }

    public void ReturnButton()
    {
        mainPanel.SetActive(true);
        creditsPanel.SetActive(false);
    }

    public void LoadLevel()
    {
        // Loads asynchronously. The Player statics are only restored when a Player's Start runs
        // ResetPlayer.
        SceneManager.LoadSceneAsync(level);
    }
}
