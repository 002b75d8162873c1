/*
 * Same cursor behaviour as the Level1 marker, without the enemy preview. Hover or selection tweens
 * the shared cursor to this level's object and plays a click, and exit or deselection tweens it
 * back to where it started.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;

public class MoveToLevel2 : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, ISelectHandler, IDeselectHandler
{
    public GameObject Level;
    public GameObject Cursor;
    private Vector3 LevelPosition;
    private Vector3 CursorStartSpot;

    //Sound Settings
    public AudioSource SoundSource1;
    public AudioClip ClickSound;

    // Start is called before the first frame update
    void Start()
    {        
        // Captured once in Start; every tween below targets these two fixed world positions.
        CursorStartSpot = Cursor.transform.position;
        LevelPosition = Level.transform.position;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        Cursor.transform.DOMove(new Vector3(LevelPosition.x, LevelPosition.y, LevelPosition.z), .5f);
        SoundSource1.clip = ClickSound;
        SoundSource1.Play();
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        // Returning uses the cursor's position from Start, not the last marker it visited, so the
        // cursor rests at its initial spot.
        Cursor.transform.DOMove(new Vector3(CursorStartSpot.x, CursorStartSpot.y, CursorStartSpot.z), .5f);
    }

    public void OnSelect(BaseEventData eventData)
    {
        Cursor.transform.DOMove(new Vector3(LevelPosition.x, LevelPosition.y, LevelPosition.z), .5f);
        SoundSource1.clip = ClickSound;
        SoundSource1.Play();
    }

    public void OnDeselect(BaseEventData eventData)
    {
        Cursor.transform.DOMove(new Vector3(CursorStartSpot.x, CursorStartSpot.y, CursorStartSpot.z), .5f);
    }
}
