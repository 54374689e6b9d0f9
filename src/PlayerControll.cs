using UnityEngine.UI;
using UnityEngine;
using System.Collections;

public class PlayerControll : MonoBehaviour {

	public float maxForwardSpeed  = 6; 		// motion model parameters
	public float maxBackwardSpeed = 3;
	public float maxSidestepSpeed = 4;
	public float maxRunSpeed = 15;
	
	private Vector3 moveDirection = Vector3.zero; 	// character key motion control
	private float gravity = 20;						//drop speed of character
	private int attacknum = 1; //nunber of animation of the attack
	

	public JoystickCircle joystickCircle; 	// Joystick for player movements
	public int jumpSpeed = 8;
	public float move  = 2.0f;
	private int speed  = 6;


	public AudioClip runClip;				//Audio clip for player run
	public AudioClip walkClip;				//Audio clip for player walk
	public AudioClip attackClip;			//Audio clip for player attack
	
	[HideInInspector]		//hides in the inspector the public variable underneath
	public bool jump;
	
	
	
	
	
	private string currentanimation;	//player's current animation
	public GameObject[] helpScreenItems;	//Items to be visible on the help screen n a time interval

	public bool IsFirstTime;
	private RaycastHit hit;
	private GameObject backPivot;
	private Camera camera2;
	private CharacterController controller;
	private bool fastState;
	private bool btnAState;
	private bool btnAttack;
	private bool deathState;
	private bool attackState;
	private bool idleStateEnable;
	private bool isWalking;

	void Start () {
		
		backPivot = GameObject.Find("Pivot"); //pivot the character turns around
		controller = GetComponent<CharacterController>(); //charachter controller initialization
		camera2 = Camera.main;
		StartCoroutine(randomAnimation()); //idle state enabled after the attack animation
		if(GameManager.Instance.currentLevel!=1)  //no idle camera on the tutorial level
		{
	 		camerMovement(true); //playing ideal position camera motion
		}

	}

	private void AnimalDied(bool diedState)  //set the player's death state
	{
		deathState = diedState;
				
	}

	void FixedUpdate() {

		// Death animation starts once per life: IsFirstTime latches true on the first frame health
		// is zero or below, so the clip is not restarted every physics step.
		if (GameManager.Instance.PlayerHealth <= 0&&!IsFirstTime)
		{
			IsFirstTime=true;
			GetComponent<Animation> ().Play ("Death");  // playing death animation when player's health is zero

		}

		if (GetComponent<Animation>()["Death"].enabled)
		{
			Debug.Log("Death death");  // player's death state
		}
		//Mobile / Joystick input
		float angleFloat = joystickCircle.outputAngleRad * Mathf.Rad2Deg;	//joystick circle's angle in degrees
		float forceFloat = joystickCircle.outputForce; 					//joystick circle's force
	
		if(!deathState)  //player is alive
		{
			// Joystick wins over the keyboard; a push of 0.8 or less, or an angle exactly on a
			// sector edge such as 45, falls through to the arrow keys.
			if ((angleFloat>-45f && angleFloat<45) && forceFloat>0.8)
			{
				UpOperation();  //move in forward direction
			}
			else if((angleFloat>45f && angleFloat<135) && forceFloat>0.8)
			{
				RightOperation(); //move in right direction
			}
			else if((angleFloat>-135f && angleFloat < -45) && forceFloat>0.8)
			{
				LeftOperation();  //move in left direction
			}
			else if(((angleFloat < -135f && angleFloat > -180) || (angleFloat > 135f && angleFloat < 180)) && forceFloat>0.8)
			{
				DownOperation(); //move in backward direction
			}
	
			//Keyboard Input
			else if(Input.GetKey(KeyCode.UpArrow))
			{
				UpOperation();   //move in forward direction
			}
			else if(Input.GetKey(KeyCode.DownArrow))
			{
				DownOperation(); //move in backward direction
			}
			else if(Input.GetKey(KeyCode.LeftArrow))
			{
				LeftOperation();  //move in left direction
			}
			else if(Input.GetKey(KeyCode.RightArrow))
			{
				RightOperation();  //move in right direction
			}
			else
			{
				// Idle branch: horizontal motion is cleared but a small constant downward pull (20
				// * 0.3 = 6 units per second) keeps the controller pressed to the ground.
				moveDirection = new Vector3(0f, 0f, 0f);		//setting forward, up and side axis to 0 for player idle state
				moveDirection.y -= gravity * 0.3f;
				controller.Move(moveDirection * Time.deltaTime);
				isWalking=false;
				// Idle is only restored after idleStateEnable is set, and not while running or
				// holding the attack button.
				if(!fastState && !btnAState && idleStateEnable)
				{
					BtnAttackUp();  // back to the idle state
				}
			}
			//End move
			if(btnAState && !fastState)
			{
				if(btnAttack)  //attack triggered
				{
					Attack ();
					Debug.Log("Attack");
				}
				else
				{
					ButtonAFun();
				}
			}
			if(fastState)
			{
				RunFastAttack(); //run forward while the run button is held
			}
		}
	}
	
	/// <summary>
	/// Forward step: 0.5 * maxForwardSpeed gives 3 units per second with the default of 6.
	/// </summary>
	void UpOperation()	//called for forward movement of the character
	{
		if (!fastState && !btnAState)
		{
			isWalking = true;
			if(!attackState)
			{
				GetComponent<Animation>()["Walk"].speed = 1;
				GetComponent<Animation>().Play("Walk");
			}
			if(!GetComponent<AudioSource>().isPlaying )
			{
				GetComponent<AudioSource>().clip = walkClip;
				GetComponent<AudioSource>().pitch = 1;
				GetComponent<AudioSource>().Play();
			}
			// Horizontal velocity and a pending jump are only taken while grounded; in the air the
			// last moveDirection is kept and only gravity accumulates.
			if(controller.isGrounded)
			{
				moveDirection = new Vector3(0.0f, 0.0f, 0.5f);   //updating the forward axis of the character
				moveDirection = transform.TransformDirection(moveDirection);
				moveDirection *= maxForwardSpeed;
				jumpfunction();
			}
			// Gravity integrates each step: after one second airborne, y has dropped by 20 units
			// per second.
			moveDirection.y -= gravity * Time.deltaTime;
			controller.Move(moveDirection * Time.deltaTime);
		}
	}

	void jumpfunction()  //upward speed of the character for a jump
	{
		if(jump)
		{
			jump = false;
			moveDirection.y = jumpSpeed;
		}
	}
	
	void RightOperation()	// moving the character right 
	{
		if (!fastState && !btnAState)
		{
			isWalking = true;
			if(!attackState)
			{
				GetComponent<Animation>()["Walk"].speed = 1;
				GetComponent<Animation>().Play("Walk");
			}
			if(!GetComponent<AudioSource>().isPlaying )
			{
				GetComponent<AudioSource>().clip = walkClip;
				GetComponent<AudioSource>().pitch = 1;
				GetComponent<AudioSource>().Play();
			}
		}
	
		// Unlike forward and backward, sideways motion and turning run even while running or
		// attacking; only animation and sound are gated.
		if(controller.isGrounded)
		{
			moveDirection = new Vector3(0.5f, 0.0f, 0.0f);
			moveDirection = transform.TransformDirection(moveDirection);
			moveDirection *= maxSidestepSpeed;
			jumpfunction();
		}
		moveDirection.y -= gravity * Time.deltaTime;
		controller.Move(moveDirection * Time.deltaTime);
		// Right and left also turn the character by plus or minus 10 degrees relative to the
		// pivot.
		RotateCharacter(0f, 10, 0f);
		
		}
	
	void LeftOperation() //moving the character left
	{
		if (!fastState && !btnAState)
		{
			isWalking = true;
			if(!attackState)
			{
				GetComponent<Animation>()["Walk"].speed = 1;
				GetComponent<Animation>().Play("Walk");
			}
			if(!GetComponent<AudioSource>().isPlaying )
			{
				GetComponent<AudioSource>().clip = walkClip;
				GetComponent<AudioSource>().pitch = 1;
				GetComponent<AudioSource>().Play();
			}
		}		

		if(controller.isGrounded)
		{
			moveDirection = new Vector3(-0.5f, 0.0f, 0.0f);
			moveDirection = transform.TransformDirection(moveDirection);
			moveDirection *= maxSidestepSpeed;
			jumpfunction();
		}
		moveDirection.y -= gravity * Time.deltaTime;
		controller.Move(moveDirection * Time.deltaTime);
		RotateCharacter(0f, -10, 0f);
	}
	
	void DownOperation()	//moving the character backward
	{
		if (!fastState && !btnAState)
		{
			if(!attackState)
			{
				isWalking = true;
				if(!GetComponent<Animation>().IsPlaying("Walk"))
				{
					// Walk plays in reverse for backing up, so it is started at its end time;
					// starting at zero with speed -1 would have no frames to play.
					GetComponent<Animation>()["Walk"].time = GetComponent<Animation>()["Walk"].length;
				}	
				GetComponent<Animation>()["Walk"].speed = -1;
				GetComponent<Animation>().CrossFade("Walk");
			}
			if(!GetComponent<AudioSource>().isPlaying )
			{
				GetComponent<AudioSource>().clip = walkClip;
				GetComponent<AudioSource>().pitch = 1;
				GetComponent<AudioSource>().Play();
			}
			if(controller.isGrounded)
			{
				moveDirection = new Vector3(0.0f, 0.0f, -0.5f);
				moveDirection = transform.TransformDirection(moveDirection);
				moveDirection *= maxForwardSpeed;
				jumpfunction();
			}
			moveDirection.y -= gravity * Time.deltaTime;

			controller.Move(moveDirection * Time.deltaTime);
		}
	}
	
	void RotateCharacter (float x,float y,float z)  // turning the character away from the pivot by the given angles
	{
			// Direction is taken from the pivot to the character and flattened so the turn stays
			// about the vertical axis.
			Vector3 fwd                      = gameObject.transform.position - backPivot.transform.position;
			fwd.y                            = 0;
			Quaternion backPivotRotation         = Quaternion.LookRotation(fwd);
			backPivotRotation                   *= Quaternion.Euler(x, y, z);
			// Slerp by deltaTime * 3 eases toward the target instead of snapping.
			gameObject.transform.rotation    = Quaternion.Slerp(transform.rotation, backPivotRotation, Time.deltaTime * 3.0f);
	}
	
	void RunFastDown()
	{
		if (!btnAState)
		{
			fastState = true;
		}
	}
	
	void RunFastUp()
	{
		fastState = false;
		GetComponent<Animation>().Play("Idle");
	}
	
	public void Attack()  //player attack
	{
		if(attacknum==1)  //attack animation chosen by the pressed button
		{
			
			GetComponent<Animation>()["Attack4"].speed = 1.5f;
			GetComponent<Animation>().Play("Attack4");
			
		}
		else
		{
			
			GetComponent<Animation>()["Attack3"].speed = 1.5f;
			GetComponent<Animation>().Play("Attack3");
			
		}
		if(!GetComponent<AudioSource>().isPlaying )
		{
			GetComponent<AudioSource>().clip = attackClip;
			GetComponent<AudioSource>().pitch = 1;
			GetComponent<AudioSource>().Play();
		}
		
	}
	
	/// <summary>
	/// While walking, the jump is queued and applied at the next grounded move; standing still only
	/// plays the jump animation without lifting.
	/// </summary>
	public void jumpUp()
	{
		if(isWalking)
		{
			jump = true;
		}
		else
		{
			GetComponent<Animation>()["jump"].speed = 1f;
			GetComponent<Animation>().Play("jump");
		}
	}
	
	public void jumpDown()
	{
		jump = false;
	}
	
	public void Jumping()   //initialization of jumping state for the player
	{
		if(controller.isGrounded)
		{				
			moveDirection = transform.TransformDirection(moveDirection);
			// Grounded: the current direction is scaled by 20, a much larger factor than the walk
			// speeds.
			moveDirection *= 20;
		}
		if(jump)
		{
			jump = false;
			StartCoroutine("doJump");
			moveDirection.y -= gravity * Time.deltaTime;
			Debug.Log("Jump Called !");
			GetComponent<Animation>().Play("jump");
		}
		
	}
	
	IEnumerator doJump()  //moving the player forward a second after the jump
	{
		yield return new WaitForSeconds(1);
		transform.Translate(0,0,1);
	}
	
	void RunFastAttack() //player run
	{
		GetComponent<Animation>().Play("Run");
		if(!GetComponent<AudioSource>().isPlaying )
		{
			GetComponent<AudioSource>().clip = walkClip;
			GetComponent<AudioSource>().pitch = 1;
			GetComponent<AudioSource>().Play();
		}
		if(controller.isGrounded)
		{
			// Run step: 0.8 * 20 gives 16 units per second forward.
			moveDirection = new Vector3(0.0f, 0.0f, 0.8f);
			moveDirection = transform.TransformDirection(moveDirection);
			moveDirection *= 20;
		}
		moveDirection.y -= gravity * Time.deltaTime;
		controller.Move(moveDirection * Time.deltaTime);
	}

	public void BtnAttackDown()  // initializing the attack state if the player presses the button
	{
		BtnRunDown();
		attacknum=1;
		btnAttack=true;
	}
	public void BtnAttackDown_1()// initializing the attack state with the second animation
	{
		BtnRunDown();
		attacknum=2;  //type of animatio #2
		btnAttack=true;
	}
	/// <summary>
	/// Attack state set here also swaps the camera; btnAState is not raised while already running.
	/// </summary>
	public void BtnRunDown()	//actullay initializing the attack state(run,fast,etc.)
	{
		if (!fastState)
		{
			btnAState = true;
		}
		attackState = true;
		camerMovement(false);  							//camera for the atack state
		
	}
	
	/// <summary>
	/// Clears every attack and walk flag so the next step starts from idle.
	/// </summary>
	public void BtnAttackUp()									//initializing the Idle state
	{
		GetComponent<Animation>()["Idle"].wrapMode = WrapMode.Loop;
		GetComponent<Animation>().Play("Idle");
		btnAState = false;
		btnAttack = false;
		attackState = false;
		isWalking = false;
	}
	
	void ButtonAFun()
	{
		GetComponent<Animation>().Play("Run");
		if(!GetComponent<AudioSource>().isPlaying )
		{
			GetComponent<AudioSource>().clip = runClip;
			GetComponent<AudioSource>().pitch = 1;
			GetComponent<AudioSource>().Play();
		}
		if(controller.isGrounded)
		{
			moveDirection = new Vector3(0.0f, 0.0f, 0.8f);
			moveDirection = transform.TransformDirection(moveDirection);
			moveDirection *= 20;
		}
		moveDirection.y -= gravity * Time.deltaTime;
		controller.Move(moveDirection * Time.deltaTime);
	}
	
	void camerMovement(bool isIdle) //camera position and rotation for the idle or attack state
	{

		Vector3 cameraPos1 = new Vector3(3.09f,1.49f,6);
		Vector3 cameraRot1 = new Vector3(0,206.52f,0);
		// Idle pose is the default; any false value selects the attack framing.
		if(!isIdle)
		{
			cameraPos1 = new Vector3(0f,3.17f,-7.76f);
			cameraRot1 = new Vector3(7.1f,0,0);
		}
		camera2.transform.localPosition = cameraPos1;
		camera2.transform.localEulerAngles = cameraRot1;
	}
	
	IEnumerator randomAnimation() //playing the attack animation before the idle state is enabled
	{
		GetComponent<Animation>().Play("Attack");
		yield return new WaitForSeconds(2.0f);
		idleStateEnable = true;
	}
	
	IEnumerator showHelpScreenItems()
	{
		for(int i=0;i<helpScreenItems.Length;i++)
		{
			helpScreenItems[i].SetActive(true);
			yield return new WaitForSeconds(1.0f);
		}
	}
	
	IEnumerator hideHelpScreenItems()
	{
		// Hides all but the last item; with an empty array the loop does not run.
		for(int i=0;i<helpScreenItems.Length-1;i++)
		{
			helpScreenItems[i].SetActive(false);
			yield return new WaitForSeconds(1.0f);
		}
	}
	
}
