/*
 * Turns the unit with the mouse, pitches the main camera, and sets the inherited move, jump and
 * running fields from input before calling the base Update.
 */
using UnityEngine;

public class UnitPlayer : Unit {

    float cameraRotX;                               // platformCameraRotX
    public float cameraPitchMax = 45.0f;

    public override void Start ()
    {
        base.Start();        
	}

    public override void Update()
    {
        transform.Rotate(0,Input.GetAxis("Mouse X") * turnSpeed * Time.deltaTime, 0);
        cameraRotX -= Input.GetAxis("Mouse Y");

        // With the default of 45, pitch stays between -45 and 45 degrees.
        cameraRotX = Mathf.Clamp(cameraRotX, -cameraPitchMax, cameraPitchMax);
        
        // Realigning the camera with the body each frame applies the pitch from level rather than
        // adding it up.
        Camera.main.transform.forward = transform.forward;
        Camera.main.transform.Rotate(cameraRotX, 0, 0);
        
        move = new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical"));
        // Normalizing makes diagonal input (1,0,1), of length about 1.41, the same length 1 as
        // straight input.
        move.Normalize();        
        move = transform.TransformDirection(move);

        if ( (Input.GetKey(KeyCode.Space)) && control.isGrounded )
            jump = true;
        
        running = Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift);
        
        base.Update();
    }

}
