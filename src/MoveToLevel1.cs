/*
 * Map marker behaviour: hovering or selecting this element tweens a shared cursor onto the Level1
 * object, shows the enemy preview objects and plays a click. Leaving moves the cursor back and
 * hides them. Pointer and selection events run the same code, so mouse and controller navigation
 * look alike.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;

public class MoveToLevel1 : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler, ISelectHandler, IDeselectHandler
{
    public GameObject Level1;
    public GameObject Cursor;
    public GameObject EnemyModel;
    public GameObject EnemyID;
    private Vector3 Level1Position;
    private Vector3 CursorStartSpot;

    //Sound Settings
    public AudioSource SoundSource1;
    public AudioClip ClickSound;

    // Start is called before the first frame update
    void Start()
    {
        EnemyModel.SetActive(false);
        EnemyID.SetActive(false);
        // Both positions are captured once here, so later moves of the cursor or the marker are
        // not followed; every tween targets these fixed world positions.
        CursorStartSpot = Cursor.transform.position;
        Level1Position = Level1.transform.position;
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        // DOMove tweens the cursor's world position to the stored marker spot over half a second.
        Cursor.transform.DOMove(new Vector3(Level1Position.x, Level1Position.y, Level1Position.z), .5f);
        EnemyID.SetActive(true);
        EnemyModel.SetActive(true);
        SoundSource1.clip = ClickSound;
        SoundSource1.Play();
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        Cursor.transform.DOMove(new Vector3(CursorStartSpot.x, CursorStartSpot.y, CursorStartSpot.z), .5f);
        EnemyModel.SetActive(false);
        EnemyID.SetActive(false);
    }

    public void OnSelect(BaseEventData eventData)
    {
        Cursor.transform.DOMove(new Vector3(Level1Position.x, Level1Position.y, Level1Position.z), .5f);
        EnemyID.SetActive(true);
        EnemyModel.SetActive(true);
        SoundSource1.clip = ClickSound;
        SoundSource1.Play();
    }

    public void OnDeselect(BaseEventData eventData)
    {
        Cursor.transform.DOMove(new Vector3(CursorStartSpot.x, CursorStartSpot.y, CursorStartSpot.z), .5f);
        EnemyID.SetActive(false);
        EnemyModel.SetActive(false);
    }
}
