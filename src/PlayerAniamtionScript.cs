/*
 * Runs the player's effects. On first start, a static flag makes it spawn two copies at a tenth of
 * the scale, 4 units back. One copy gets the Santa texture, is pushed up by 500 and is destroyed
 * after a second. The other is made kinematic and shrinks to zero while moving by (0.5, 0.5) over
 * half a second. LaunchAddPlayerForce swaps the texture, stretches the scale, starts a rotation,
 * applies a force and destroys the object after 7 seconds.
 */
using UnityEngine;
using System.Collections;
using zaltevik;

public class PlayerAniamtionScript : MonoBehaviour {

	private Texture2D santaLost;
	
	// Use this for initialization
	void Start () {
		santaLost = ZaltevikTextureManager.GetTexture("Santa");
		initSantaScript();
	}

	void OnDestroy() {
		shouldInitSanta = true;
	}

	/// <summary>
	/// Copies run Start too; the flag being false stops them spawning further copies, and OnDestroy
	/// sets it back.
	/// </summary>
	private static bool shouldInitSanta = true;
	private void initSantaScript() {
		if (! shouldInitSanta)
			return;
		shouldInitSanta = false;

		GameObject copyFirst = (GameObject) Object.Instantiate(gameObject, transform.position - new Vector3(0f,0f,4f), transform.rotation);
		
		copyFirst.transform.localScale *= .1f;
		Object.Destroy(copyFirst.GetComponent<SphereCollider>());
		copyFirst.transform.renderer.material.mainTexture = santaLost;
		copyFirst.rigidbody.AddForceAtPosition(new Vector3(0f,500f,0f),copyFirst.transform.position);
		Object.Destroy(copyFirst.gameObject,1f);
		
		GameObject copySecond = (GameObject) Object.Instantiate(gameObject, transform.position - new Vector3(0f,0f,4f), transform.rotation);
		copySecond.transform.localScale *= .1f;
		copySecond.rigidbody.isKinematic = true;
		// The coroutine is started on this object but drives the copy's transform, because
		// Decrease reads and writes the transform of the component it is called on.
		StartCoroutine(copySecond.GetComponent<PlayerAniamtionScript>().Decrease(0.5f,copySecond.transform.localScale,Vector3.zero,copySecond.transform.position,copySecond.transform.position + new Vector3(0.5f,0.5f,0f)));
	}
	
	public IEnumerator Decrease(float _Time,Vector3 _CurrentScale,Vector3 _NewScale, Vector3 _CurrentPosition, Vector3 _NewPosition)
	{
		Interpolator interpoScale = new LinearInterpolator(_Time ,_CurrentScale, _NewScale);
		Interpolator interpoPosition = new LinearInterpolator(_Time ,_CurrentPosition,_NewPosition);
		
		// Stops as soon as either interpolator reports finished, then leaves the object for
		// another 1.1 seconds.
		while (! interpoScale.isFinished() && ! interpoPosition.isFinished())
		{
			transform.localScale = interpoScale.getValueAsVector3();
			transform.position = interpoPosition.getValueAsVector3();
			yield return 0;
		}
		
		Destroy(gameObject,1.1f);
	}
	
	public void LaunchAddPlayerForce(Vector3 _force) {
		Destroy(GetComponent<SphereCollider>());
		StartCoroutine(RotateSanta());
		gameObject.transform.position = new Vector3(transform.position.x, transform.position.y, .1f);
		transform.localScale = new Vector3(2f,1f,2f);
		transform.renderer.material.mainTexture = santaLost;
		rigidbody.AddForceAtPosition(_force, transform.position);
		
		Destroy(gameObject,7f);
		
	}
	
	IEnumerator RotateSanta() {
		float initialTime = Time.time;
		
		gameObject.rigidbody.angularVelocity = Vector3.zero;
		gameObject.rigidbody.velocity = Vector3.zero;

		Quaternion currentQuater = transform.localRotation;
		Quaternion finalQuater = Quaternion.Euler(90,270,270);

		Interpolator interpo = new LinearInterpolator(10f, transform.localRotation.eulerAngles.x, 90f);
		while(! interpo.isFinished()) {
			// Quaternion.Lerp clamps t, so with t = elapsed × 0.6 the rotation reaches its final
			// pose after about 1.67 seconds and holds there until the 10-second interpolator
			// finishes.
			transform.localRotation = Quaternion.Lerp(currentQuater, finalQuater, (Time.time - initialTime) * 0.6f);
			
			yield return null;
		}
		
		yield return null;
		
		gameObject.rigidbody.angularVelocity = Vector3.zero;
		gameObject.rigidbody.velocity = Vector3.zero;
	}
}
