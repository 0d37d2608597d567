using UnityEngine;

/// <summary>
/// Reads WASD and space each frame and moves the CharacterController; acceleration works as the
/// current forward velocity.
/// </summary>
public class VehicleMovement : MonoBehaviour {

	public static VehicleMovement instance;

	CharacterController characterController;

    //movement variables
	public float acceleration;
	public float turnAcceleration;
    public float turnSpeed;
	float originalTurnSpeed;
	float newTurnSpeed;
	public float minTurnSpeed;
	public float maxTurnSpeed;
	public float speed;
	public float drag;
	public float maxSpeed;
	public float breakSpeed;
    public float gravity;

    Vector3 movement = Vector3.zero;
	
	// Use this for initialization
	void Start () {
		characterController = gameObject.GetComponent<CharacterController>();
		originalTurnSpeed = turnSpeed;
		// The boosted turn rate is twice the Inspector value read at start.
		newTurnSpeed = turnSpeed * 2;
	}
	
	// Update is called once per frame
	void Update () {
		
		//checks for Keyboard input where 'w', 's' will be forward and backwards respectively
		//then adds that input to a tracker variable(acceleration)
		//W increases forward speed, s increases backwards speed
		if(Input.GetKey(KeyCode.W))
		{
				acceleration += speed * Time.deltaTime;
		}
		else if(Input.GetKey(KeyCode.S))
		{
			    acceleration -= speed * Time.deltaTime;
		}
		//if no movement input is given, drag will slow tank down until it is no longer moving
		else if(acceleration > 0)
		{
			// Drag pulls speed toward zero and stops there; braking with space is applied after
			// the clamp, so it can push speed just past zero.
			acceleration -= drag * Time.deltaTime;
			if(acceleration <= 0)
			{acceleration = 0;}
			if(Input.GetKey(KeyCode.Space))
		{
			    acceleration -= breakSpeed * Time.deltaTime;
		}	
		}

		//same breaking function is will decrease speed when the spacebar is pressed, negating the drag force
		//this version is simlar to the "W or S" key pressed, but if no movement key is given, then drag is applied to slow down car
		else if(acceleration < 0)
		{
			acceleration += drag * Time.deltaTime;
			if(acceleration >= 0)
			{acceleration = 0;}
			if(Input.GetKey(KeyCode.Space))
		{
			    acceleration += breakSpeed * Time.deltaTime;
		}	
		}

		//if no movement key is given, start by resetting turning speed
		//then check for 'A' or 'D', keys a or d will rotate the tank and increase the turn speed
		if(Input.GetKeyUp(KeyCode.A) || Input.GetKeyUp(KeyCode.D))
		{
			// Releasing a turn key resets the ramp so each turn starts slowly.
			turnAcceleration = minTurnSpeed;
		}

		if(Input.GetKey(KeyCode.D))
		{
			turnAcceleration += turnSpeed * Time.deltaTime;
			gameObject.transform.Rotate(0, turnAcceleration * Time.deltaTime, 0);
		}
		else if(Input.GetKey(KeyCode.A))
		{
			turnAcceleration += turnSpeed * Time.deltaTime;
			gameObject.transform.Rotate(0, -turnAcceleration * Time.deltaTime, 0);
		}


		// Both keys held zeroes the ramp, but the clamp below raises it back to minTurnSpeed.
		if(Input.GetKey(KeyCode.A) && Input.GetKey(KeyCode.D))
		{
			turnAcceleration = 0;
		}

		if(!Input.GetKey(KeyCode.D) && !Input.GetKey(KeyCode.A))
		{
			turnAcceleration = minTurnSpeed;
		}

		if(turnAcceleration < minTurnSpeed)
		{
		   turnAcceleration = minTurnSpeed;
		}

		if(turnAcceleration > maxTurnSpeed)
		{
		   turnAcceleration = maxTurnSpeed;
		}

		//adjust turning variable, when the tank stops moving at a greater speed, the turning rate will increase
		if(acceleration > 50/maxSpeed * 100)
		{
			turnSpeed = newTurnSpeed;
		}
		else
		{
			turnSpeed = originalTurnSpeed;
		}

		//Transform the forward input to gravity
		movement = gameObject.transform.rotation * new Vector3(0, -gravity, acceleration);

		//Set Max speed
		if(acceleration >= maxSpeed)
		{
			acceleration = maxSpeed;
		}
		else if(acceleration <= -maxSpeed)
		{
			acceleration = -maxSpeed;
		}

		//Apply transformation to movement variable, to back to the character controller on each Frame
		characterController.Move(movement * Time.deltaTime);
		
	}
}
