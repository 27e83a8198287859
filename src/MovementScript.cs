using UnityEngine;

public class MovementScript : MonoBehaviour
{
    private CharacterController cc;
    public float speed = 10.0f;

    void Awake()
    {
        cc = GetComponent<CharacterController>();
    }
    
    void FixedUpdate()
    {
        var moveDirection = Vector3.zero;
        //Get input from arrows or WASD and place it in the direction vector
        moveDirection.x = Input.GetAxis("Horizontal") * speed;
        moveDirection.z = Input.GetAxis("Vertical") * speed;
        // SimpleMove takes speed per second and applies gravity itself, so there is no deltaTime
        // factor here.
        cc.SimpleMove(moveDirection);
    }
}
