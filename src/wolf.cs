/*
 * Drives the player's deer with a joystick and a CharacterController, and wakes up nearby animals.
 * Start caches the joystick, the controller and the JumpButton, subscribes to the button's touch
 * event, builds the enemy layer mask and collects the objects tagged Enemy. While
 * GamePlay.time_chek is not 1, each Update enables Way_Points on Enemy colliders within 13 units
 * of GoatObject. If there are none, it disables Way_Points on every collected animal and plays an
 * idle clip chosen by name. Update then moves and turns the deer, applies jumping and gravity, and
 * chooses its animation and running sound.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(CharacterController))]

public class wolf : MonoBehaviour {
	
	public float speed = 5.0F;
	public float jumpSpeed = 1.0F;
	private bool canJump = true;
	private Vector3 moveDirection = Vector3.zero;

	public GameObject moveJoystickObject;

	private JoyStick moveJoystick;
	public GameObject GoatObject;
	float finalSpeed ;

	private CharacterController character;
	Vector3 velocity;
	int hitCount = 0;
	
	DialogButton jumpButton;
	float distance;
	public float radius=5f;
	
	GameObject[]List_of_Animals;
	int enemyLayer;
	
	
	public Camera cam1;
	public Camera cam2;
	
	public int chek;
	
	public GameObject deerSoundObj;
	public AudioClip deerRunSound;
	
	bool deerRuncheckSound=true;
	RaycastHit hit; 
	
	// Use this for initialization
	void Start ()
	{
	
		moveJoystick =  moveJoystickObject.GetComponent<JoyStick>();
		character = GetComponent<CharacterController>();	
		GameObject button= GameObject.Find ("JumpButton");
		jumpButton = button.GetComponent<DialogButton>();
		jumpButton.TouchDown_Click_Event += JumbButton_OnClick;
		
		// OverlapSphere takes a bit mask rather than a layer index. For example, layer 8 gives
		// 256.
		enemyLayer = 1 << LayerMask.NameToLayer("ShipsLayer") ;
		
		// The list is collected only once, so Enemy objects created later are not in it.
		List_of_Animals=GameObject.FindGameObjectsWithTag("Enemy");
		
		}
	
	public void JumbButton_OnClick (GameObject sender){
		if (moveJoystick.joystickEnabled == true ) { 
			moveDirection.y = jumpSpeed;
			GoatObject.animation.Play("deer_jumping");
			GoatObject.animation["deer_jumping"].speed= 0.6f;
		}
	}
	
	void Update() {
		if(GamePlay.time_chek!=1)
		{
			Collider[] hitColiders = Physics.OverlapSphere(GoatObject.transform.position, 13f,enemyLayer);
			Debug.Log("hitColider"+hitColiders.Length);
			
			if( hitColiders.Length > 0)
			{
				for (int i = 0; i < hitColiders.Length; i++)
				{
					if(hitColiders[i].gameObject.tag=="Enemy")
					{
						hitColiders[i].GetComponent<Way_Points>().enabled=true;
					}
					
				}
			}
			else
			{
				for (int i = 0; i < List_of_Animals.Length; i++) 
				{
					if(List_of_Animals[i].gameObject.tag=="Enemy")
					{
						List_of_Animals[i].gameObject.GetComponent<Way_Points>().enabled=false;
						
						if(List_of_Animals[i].gameObject.name.Equals("LION"))
						{
							List_of_Animals[i].gameObject.animation.Play("roar");
						}
						if(List_of_Animals[i].gameObject.name.Equals("ZEBRA"))
						{
							List_of_Animals[i].gameObject.animation.Play("idleLookAround");
						}
						if(List_of_Animals[i].gameObject.name.Equals("CROCODILE"))
						{
							List_of_Animals[i].gameObject.animation.Play("idleRest");
						}
						if(List_of_Animals[i].gameObject.name.Equals("panther"))
						{
							List_of_Animals[i].gameObject.animation.Play("Fight Idle");
						}
						if(List_of_Animals[i].gameObject.name.Equals("cheetahh"))
						{
							List_of_Animals[i].gameObject.animation.Play("Idle");
						}
						if(List_of_Animals[i].gameObject.name.Equals("Wolf"))
						{
							List_of_Animals[i].gameObject.animation.Play("Eating");
						}
						if(List_of_Animals[i].gameObject.name.Equals("ELEPHANT"))
						{
							List_of_Animals[i].gameObject.animation.Play("idleEat");
						}
						if(List_of_Animals[i].gameObject.name.Equals("Deer new2"))
						{
							List_of_Animals[i].gameObject.animation.Play("Eating");
						}
						if(List_of_Animals[i].gameObject.name.Equals("BEAR"))
						{
							List_of_Animals[i].gameObject.animation.Play("4LegsRoar");
						}
						if(List_of_Animals[i].gameObject.name.Equals("HIPPOPOTAMUS"))
						{
							List_of_Animals[i].gameObject.animation.Play("idle2");
						}
					}
					
				}
			}
			
			Vector2 goat_Vector_speed=new Vector2 (Mathf.Abs(moveJoystick.GetPosition().x), Mathf.Abs(moveJoystick.GetPosition().y));
			// Speed scales with the larger joystick axis. For example, speed 5 and a position of
			// (0.3, -0.8) give 4.
			finalSpeed = speed * ((goat_Vector_speed.x>goat_Vector_speed.y)?goat_Vector_speed.x:goat_Vector_speed.y) ;
			
			// Raises time back toward normal after the slowdowns set by CheckRaycasting or
			// Soldier_Fire, by 0.03 per frame. Starting from 0.6, it reaches 1 in 14 frames.
			if(Time.timeScale<1){
				
				Time.timeScale+=0.03f;
				if(Time.timeScale>1)
					Time.timeScale=1;
			}
			
			Vector3 forward = transform.TransformDirection(Vector3.forward);
			// finalSpeed is never negative, so a backward push of the joystick gets its sign here.
			if (moveJoystick.GetPosition().y < 0f) {
				character.SimpleMove(forward * -finalSpeed);
			} 
			else {
				character.SimpleMove(forward * finalSpeed);
				
			}
			transform.Rotate(0,moveJoystick.GetPosition().x,0);
			
			
			if(Input.GetButtonDown("Jump"))			
			{
				moveDirection.y = jumpSpeed;
				GoatObject.animation.Play("deer_jumping");
				GoatObject.animation["deer_jumping"].speed= 0.6f;
			}
			// moveDirection.y drops by 13 per second. The checks below read it to tell rising
			// (positive) from not rising.
			moveDirection.y -= 13.0F * Time.deltaTime;
			character.Move(moveDirection * Time.deltaTime);
			
			
			
			if( Mathf.Abs (moveJoystick.GetPosition().y)>0)
			{    
				
				if( Mathf.Abs(moveJoystick.GetPosition().y)<0.5f && moveDirection.y <= 0)
				{ 
					GoatObject.animation.CrossFade("deer_backward");
				}
			}
			
			
			if(Mathf.Abs (moveJoystick.GetPosition().y) >= 0.5f)
			{ 
				
				GoatObject.animation.CrossFade("deer_trotting");
				
				
				// CheckRaycasting runs only while trotting and not rising. A hit switches cameras
				// and slows time, and the running sound turns on only when nothing is hit.
				if(moveDirection.y<=0  && CheckRaycasting()==false)
				{ 
					deerSoundObj.SetActive(true);
					
					GoatObject.animation.CrossFade("deer_trotting");
				}
			}
			else if( moveJoystick.GetPosition().y==0)
			{ 
				if(moveDirection.y<=0)
				{ 
					GoatObject.animation.CrossFade("deer_eating");
				}
				  
				deerSoundObj.SetActive(false);
			}
			
			}
		
		}
		
		public bool CheckRaycasting()
		{
			Vector3 Raypos=new Vector3(transform.position.x, transform.position.y + 1.55f, transform.position.z);
			Debug.DrawRay(Raypos, transform.forward * 10, Color.red);
			
			// The cast reaches 4 units forward from 1.55 above the pivot, while the debug ray is
			// drawn 10 units long.
			if ( Physics.Raycast(Raypos, transform.TransformDirection(Vector3.forward), out hit, 4f)){
				
				
				Debug.Log("Corocdile_ray hit object:"+hit.transform.name);
				
				if ( ( hit.transform.tag == "Hurdle" ) || ( (hit.transform.tag  == "Enemy" ) || (hit.transform.tag  == "bulet" )  ) ){ 
					
					StartCoroutine(Came_Change());
					Time.timeScale=0.6f;
					GoatObject.animation.Play("deer_attack");
					
					Debug.Log (" klj jjjjjjjjjjjjjjjjjjjjjjjjjjjjjjjjjjjjjjjjjjj");
					return true;
				}
			}
			return false;
			
		}

	
	
	/// <summary>
	/// Shows cam2 for 0.5 seconds and then returns to cam1. WaitForSeconds follows Time.timeScale,
	/// so at 0.6 the switch lasts longer in real time.
	/// </summary>
	IEnumerator Came_Change()
	{
		
		cam1.enabled=false;
		
		cam2.enabled=true;
		
		yield return new WaitForSeconds(0.5f);
		
		cam2.enabled=false;
		
		cam1.enabled=true;
	}
}
