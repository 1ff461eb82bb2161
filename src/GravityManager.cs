using UnityEngine;

public class GravityManager : MonoBehaviour {
	
	//Player gravity orientation
	protected float m_theta;
	protected bool m_displayMessage;
	private Vector3 gravity = Vector3.zero;
	
	//control vars
	protected float m_deltaThetha = 1.0f;
	protected float m_gravityOrientationThreshold = 0.35f;

	// Use this for initialization
	void Start ()
	{
		m_theta = 0.0f;
		m_displayMessage = false;
	}
	
	void FixedUpdate ()
	{
		// Controller
		if(Input.GetKey(KeyCode.LeftArrow))
			m_theta += m_deltaThetha;
		
		if(Input.GetKey(KeyCode.RightArrow))
			m_theta -= m_deltaThetha;
	
		//update physics (platform duty)
		updateGravity();
	}
	
	// Update physics
	void updateGravity () {
		// Update gravity
		gravity = new Vector3(Input.acceleration.y, Input.acceleration.x, 0.0f);
		
		if(gravity.magnitude < m_gravityOrientationThreshold) {
			m_displayMessage = true;
		}
		else {
			m_displayMessage = false;
			gravity.Normalize();
			gravity *= 9.81f;
			
			transform.up = gravity;
			Physics.gravity = gravity;
		}
	}
	
	// OnGUI is called after the Update and FixedUpdate methods
	void OnGUI () {
		if(m_displayMessage) {
			GUI.Label(new Rect (10,10,200,50),"Please hold your phone vertically");
		}
	}
}
