/*
 * Hover and selection feedback for a button. It tweens 5 units up from its starting position and
 * plays a click, then tweens back on exit or deselection; ClickingDown plays a short downward
 * punch.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;

public class MovingBookButtons : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, ISelectHandler, IDeselectHandler
{
    private Vector3 StartSpot;
    private Vector3 MoveTo;

    //Sound Settings
    public AudioSource SoundSource1;
    public AudioClip ClickSound;

    // Start is called before the first frame update
    void Start()
    {
        // All offsets are relative to this position, so repeated hovers return to the same place
        // instead of drifting.
        StartSpot = transform.position;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        transform.DOMove(new Vector3(StartSpot.x, StartSpot.y + 5f, StartSpot.z), .5f);
        SoundSource1.clip = ClickSound;
        SoundSource1.Play();
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        transform.DOMove(new Vector3(StartSpot.x, StartSpot.y, StartSpot.z), .5f);
    }

    public void OnSelect(BaseEventData eventData)
    {
        transform.DOMove(new Vector3(StartSpot.x, StartSpot.y + 5f, StartSpot.z), .5f);
        SoundSource1.clip = ClickSound;
        SoundSource1.Play();
    }

    public void OnDeselect(BaseEventData eventData)
    {
        transform.DOMove(new Vector3(StartSpot.x, StartSpot.y, StartSpot.z), .5f);
    }

    public void ClickingDown()
    {
        // Punches 3 units down over half a second with 8 vibrations and elasticity 1, then settles
        // where the punch began.
        transform.DOPunchPosition(Vector3.down * 3, .5f, 8, 1);  
    }
}
