/*
 * Hover and selection feedback for a back button that slides 20 units right with a click and
 * returns on exit or deselection. ClickingDown punches it down, then tweens it back to its start
 * position once the punch's half second has passed.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;

public class MovingJustBackButton : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, ISelectHandler, IDeselectHandler
{
    private Vector3 StartSpot;
    private Vector3 MoveTo;

    public GameObject AttachedButton;

    //Sound Settings
    public AudioSource SoundSource1;
    public AudioClip ClickSound;

    // Start is called before the first frame update
    void Start()
    {
        StartSpot = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // Offset along x only: a start at x = 50 moves to x = 70.
        transform.DOMove(new Vector3(StartSpot.x + 20f, StartSpot.y, StartSpot.z), .5f);
        SoundSource1.clip = ClickSound;
        SoundSource1.Play();
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        transform.DOMove(new Vector3(StartSpot.x, StartSpot.y, StartSpot.z), .5f);
    }

    public void OnSelect(BaseEventData eventData)
    {
        transform.DOMove(new Vector3(StartSpot.x + 20f, StartSpot.y, StartSpot.z), .5f);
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
        // The 0.5 s delay matches the punch duration, so the return begins after the punch rather
        // than during it.
        transform.DOMove(new Vector3(StartSpot.x, StartSpot.y, StartSpot.z), .5f).SetDelay(.5f);
    }
}
