using UnityEngine;

/*
 *  Ce script est attaché à tous les éléments d'une image afin de les placer à une coordonnée
 *  Z déterminée. 
 */
public class SetZPosition : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		FindAllChildren();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	void FindAllChildren()
	{
		float zInit = (-Random.value / 100f) + 0.001f;
		for (int i = 0; i < transform.GetChildCount(); i++)
		{
			transform.GetChild(i).transform.localScale = new Vector3(transform.GetChild(i).transform.localScale.x, transform.GetChild(i).transform.localScale.y, 1f);
			transform.GetChild(i).transform.position = new Vector3(transform.GetChild(i).transform.position.x, transform.GetChild(i).transform.position.y, zInit + i*0.001f);
		}
	}
}
