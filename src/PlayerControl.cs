/*
 * Character movement: each frame it builds a move from the input axes relative to the object's own
 * facing. It keeps vertical speed across frames for jumping and gravity, moves the
 * CharacterController and feeds the animator a speed value.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour
{
    public AudioSource SoundSource1;
    public float moveSpeed;
    public float jumpForce;

    public CharacterController controller;

    private Vector3 moveDirection;

    public float gravityScale; 
    public Animator anim;

    // Start is called before the first frame update
    void Start()
    {
        SoundSource1.Play();
        controller = GetComponent<CharacterController>();
    }

    // Update is called once per frame
    void Update()
    {
        // Horizontal motion is rebuilt from input every frame, so vertical speed is saved here and
        // restored to keep momentum.
        float yStore = moveDirection.y;
        moveDirection = (transform.forward * Input.GetAxisRaw("Vertical")) + (transform.right * Input.GetAxisRaw("Horizontal"));
        moveDirection = moveDirection.normalized * moveSpeed;
        moveDirection.y = yStore;

        if (controller.isGrounded)
        {
            moveDirection.y = 0f;
            if (Input.GetButtonDown("Jump"))
            {
                moveDirection.y = jumpForce;
            }
        }

        // With gravity at -9.81 and gravityScale 2, vertical speed drops by about 19.6 units per
        // second.
        moveDirection.y = moveDirection.y + (Physics.gravity.y * gravityScale * Time.deltaTime);
        
        controller.Move(moveDirection * Time.deltaTime);

        anim.SetFloat("Speed", Mathf.Abs(Input.GetAxisRaw("Vertical")) + Mathf.Abs(Input.GetAxisRaw("Horizontal")));
    }
}
