/*
 * Switches between a title panel and a map panel. The demo button hides the title, shows the map,
 * fades the map image in, moves controller selection to the map's button and triggers the player's
 * get-up animation. The title button or joystick button 1 reverses the panels, selects the title
 * button and triggers sitting down.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MovingLevelSelect : MonoBehaviour
{
    public GameObject FirstTileScreen;
    public GameObject MapScreen;
    public EventSystem MyEvent;
    public GameObject FirstButton;
    public GameObject SecondButton;
    public Animator PlayerAnim;
    public Image Map;
    public Image Cursor; 
    public Image Level1;
    public Image Level2;
    public Image Level3;
    //Sound Settings
    public AudioSource SoundSource1;
    public AudioSource SoundSource2;
    public AudioClip LoadMap;
    public AudioClip ReturnToTitle;

    // Start is called before the first frame update
    void Start()
    {
        MapScreen.SetActive(false);
        // SoundSource2 is started once here; panel switches play their clips on SoundSource1.
        SoundSource2.Play();
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown("joystick button 1")) 
        {
           OnClickTitleButton();
        }
    }
    
    public void OnClickDemoButton()
    {
        SoundSource1.clip = LoadMap;
        SoundSource1.Play();
        FirstTileScreen.SetActive(false);
        MapScreen.SetActive(true);
        // Fades the map image's alpha to 1 over 5 seconds.
        Map.DOFade(1,5);
        MyEvent.SetSelectedGameObject(SecondButton);
        PlayerAnim.SetTrigger("GetUp");
    }

    public void OnClickTitleButton()
    {
        SoundSource1.clip = ReturnToTitle;
        SoundSource1.Play();
        FirstTileScreen.SetActive(true);
        MapScreen.SetActive(false);    
        MyEvent.SetSelectedGameObject(FirstButton);
        PlayerAnim.SetTrigger("SitDown");     
    }
}
