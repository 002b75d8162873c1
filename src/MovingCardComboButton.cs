/*
 * Same hover feedback as the book buttons, but with a 10-unit rise. Hover or selection raises the
 * button and plays a click, exit or deselection lowers it, and ClickingDown adds a short downward
 * punch.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;

public class MovingCardComboButton : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, ISelectHandler, IDeselectHandler
{
    private Vector3 StartSpot;
    private Vector3 MoveTo;

    //Sound Settings
    public AudioSource SoundSource1;
    public AudioClip ClickSound;

    // Start is called before the first frame update
    void Start()
    {
        StartSpot = transform.position;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // Target is StartSpot plus 10 on y, so a start at y = 100 rises to y = 110 over half a
        // second.
        transform.DOMove(new Vector3(StartSpot.x, StartSpot.y + 10f, StartSpot.z), .5f);
        SoundSource1.clip = ClickSound;
        SoundSource1.Play();
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        // Goes back to the stored start rather than subtracting 10, so the button ends exactly at
        // rest.
        transform.DOMove(new Vector3(StartSpot.x, StartSpot.y, StartSpot.z), .5f);
    }

    public void OnSelect(BaseEventData eventData)
    {
        transform.DOMove(new Vector3(StartSpot.x, StartSpot.y + 10f, StartSpot.z), .5f);
        SoundSource1.clip = ClickSound;
        SoundSource1.Play();
    }

    public void OnDeselect(BaseEventData eventData)
    {
        transform.DOMove(new Vector3(StartSpot.x, StartSpot.y, StartSpot.z), .5f);
    }

    public void ClickingDown()
    {
        transform.DOPunchPosition(Vector3.down * 3, .5f, 8, 1);  
    }
}
