/*
 * Turns this object into a key pickup. When an object named Player enters its trigger, it opens
 * the padlock, starts the padlock's fade and makes itself fall while emitting particles. A static
 * flag lets only the first instance to start spawn a small falling copy 4 units behind.
 */
using UnityEngine;

public class KeyScript : MonoBehaviour {
	private GameObject padlock, key;
	private bool hasBeenActivated = false;

	/// <summary>
	/// Shared by every instance. The copy made in initKeyScript also runs Start, and this flag
	/// being false stops it from copying itself again.
	/// </summary>
	private static bool shouldInitKeyScript = true;
	void Start() {
		padlock = GameObject.Find("Cadenas");
		key	= GameObject.Find("Key");

		initKeyScript();
	}

	void OnDestroy() {
		// Setting the flag back lets the next instance to start make its copy again.
		shouldInitKeyScript = true;
	}
	
	private void initKeyScript() {
		if (! shouldInitKeyScript)
			return;
		
		shouldInitKeyScript = false;

		GameObject copy = (GameObject) Object.Instantiate(gameObject, transform.position - new Vector3(0f,0f,4f), transform.rotation);
		copy.transform.localScale *= .1f;

		copy.GetComponent<KeyScript>().destroyGingerbread();
	}
	
	public void OnTriggerEnter(Collider _Other) {
		// Later trigger entries are ignored once the player has taken the key.
		if (hasBeenActivated)
			return;

		if (_Other.name.Equals("Player"))
		{
			this.hasBeenActivated = true;

			transform.position = new Vector3(transform.position.x, transform.position.y, .1f);

			if (padlock != null)
				padlock.GetComponent<BoxCollider>().isTrigger = true;
			PadlockScript.padlockState = PadlockScript.PADLOCK_STATE.OPEN;

			if (padlock != null)
				padlock.GetComponent<PadlockScript>().launchDestroyPadlock();
			if (key != null)
				Destroy(key, 2f);

			destroyGingerbread();
		}
	}

	/// <summary>
	/// Hides the mesh, turns on emitters in direct children, and frees the rigidbody to fall under
	/// gravity.
	/// </summary>
	private void destroyGingerbread() {
		Destroy(GetComponent<MeshRenderer>());
		for(int i = 0; i < transform.GetChildCount(); i++) {
			if(transform.GetChild(i).GetComponent<ParticleEmitter>()) {
				transform.GetChild(i).GetComponent<ParticleEmitter>().emit = true;
			}
		}
		collider.isTrigger = true;
		if(rigidbody) {
			rigidbody.isKinematic = false;
			rigidbody.useGravity = true;
		}
	}
}
