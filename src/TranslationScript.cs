/*
 * While the game is running, moves this object back and forth along its local x or y at 0.3 units
 * per second. It turns around when it touches colliders named MaxTranslation or MinTranslation.
 */
using UnityEngine;

public class TranslationScript : MonoBehaviour
{
	public bool isToYTranslate = false;
	public GameObject MaxTranslation;
	public GameObject MinTranslation;
	
	private bool UpTranslate = true;
	private bool RightTranslate = true;
	
	// default factor
	private float Factor = 0.3f;
	
	void Update()
	{
		if(ZaltevikGameManager.gameMode != ZaltevikGameManager.GAME_MODE.RUNNING) {
			return;
		}
		
		if(isToYTranslate)
		{
			if(UpTranslate)
			{
				YTranslate(Factor);
			}
			else
			{
				YTranslate(-Factor);
			}
		}
		else
		{
			if(RightTranslate)
			{
				// While RightTranslate is true the step is negative, so the object moves along -x
				// until it meets a collider named MaxTranslation.
				XTranslate(-Factor);
			}
			else
			{
				XTranslate(Factor);
			}
		}
	}
	
	void OnTriggerEnter(Collider _Other)
	{
		// The match is by object name, so any collider with that name turns the object around.
		if(_Other.gameObject.name.Equals("MaxTranslation"))
		{
			if(isToYTranslate)
			{
				UpTranslate = false;
			}
			else
			{
				RightTranslate = false;
			}
		}
		else if(_Other.gameObject.name.Equals("MinTranslation"))
		{
			if(isToYTranslate)
			{
				UpTranslate = true;
			}
			else
			{
				RightTranslate = true;
			}
		}
	}
	
	void XTranslate(float _Factor)
	{
		// Scaling by deltaTime keeps the speed independent of frame rate: at 60 fps each step is
		// 0.3 / 60 = 0.005 units.
		transform.Translate(new Vector3(_Factor*Time.deltaTime, 0.0f, 0.0f));
	}
	
	void YTranslate(float _Factor)
	{
		transform.Translate(new Vector3(0.0f, _Factor*Time.deltaTime, 0.0f));
	}
}
