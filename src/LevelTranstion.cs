/*
 * Overworld script that opens a dialogue when the player is inside a trigger and presses the
 * interact key, and loads or quits scenes from key presses and UI buttons. Entering a trigger
 * shows the prompt and sets the in-range flag. Leaving clears both and closes the dialogue through
 * OnClickNo.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class LevelTranstion : MonoBehaviour
{
    public Collider EnemySpot;
    public EventSystem MyEvent;
    public GameObject FirstButton;
    public GameObject DialogueUI;
    public GameObject InteractPrompt;
    /// <summary>
    /// Set by the trigger callbacks; Update opens the dialogue only while it is true.
    /// </summary>
    private bool InRangeOfEnemy;

    // Start is called before the first frame update
    void Start()
    {
        InRangeOfEnemy = false;
        DialogueUI.SetActive(false);
        InteractPrompt.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // These shortcuts are checked before the range test, so the battle scene can be loaded
        // from anywhere.
        if(Input.GetKeyDown("y") || Input.GetKeyDown("joystick button 5")) 
        {
            SceneManager.LoadScene("BattleStage");
        }
        if (Input.GetKeyDown("joystick button 4"))
        {
            Application.Quit();
        }
        
        if (InRangeOfEnemy == true)
        {
            if(Input.GetKeyDown("c") || Input.GetKeyDown("joystick button 2"))
            {
                // Movement is disabled first so the player cannot walk while the dialogue is open;
                // OnClickNo re-enables it.
                GetComponent<PlayerControl>().enabled = false;
                DialogueUI.SetActive(true);
                MyEvent.SetSelectedGameObject(FirstButton);
            }
        }
    }

    public void OnButton()
    {
        SceneManager.LoadScene("Temp");
    }

    public void OnQuitButton()
    {
        Application.Quit();
    }

    private void OnTriggerEnter(Collider EnemySpot)
    {
        InRangeOfEnemy = true;
        InteractPrompt.SetActive(true);
    }

    private void OnTriggerExit(Collider EnemySpot)
    {
        InRangeOfEnemy = false;
        OnClickNo();
    }

    public void OnClickYes()
    {
        SceneManager.LoadScene("BattleStage");
    }

    public void OnClickNo()
    {
        GetComponent<PlayerControl>().enabled = true;
        InteractPrompt.SetActive(false);
        DialogueUI.SetActive(false);
    }
}
