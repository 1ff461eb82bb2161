/*
 * Builds a level scene entirely in code. It first stores the world and level numbers, then creates
 * a root "Scene" object that carries the rotation scripts, with the chimney, padlock, key, gift,
 * spike and a moving platform beneath it. Four screen-limit walls, the player, the help arrow,
 * gravity and the game manager are created outside that root. Every object goes through make,
 * which turns any collider into a trigger, so the padlock, key and player are made solid again
 * right after they are created.
 */
using System;
using UnityEngine;

// The level scene of any World{w}Level{l}: the phone held upright drops Santa through the gift and the key into the chimney.
public class Level
{
	public static void build(int _world, int _level)
	{
		// The replay and next buttons and the star saving read these statics later to know which
		// level is running.
		ZaltevikGameManager.CURRENT_WORLD = _world;
		ZaltevikGameManager.CURRENT_LEVEL = _level;

		// the scene turns around the spike, which sits on the way of a tilt to the right
		Transform scene = make("Scene", null, new Vector3(1.5f, 2.5f, 0f), Vector3.one, typeof(RotateScreenScript), typeof(SetZPosition)).transform;
		make("Chimney", scene, new Vector3(-1.5f, -5f, 0f), Vector3.one, typeof(BoxCollider), typeof(MeshRenderer), typeof(DestinationScript)).GetComponent<DestinationScript>().mGamePlay = DestinationScript.GAME_PLAY.WITH_PADLOCK;
		// This undoes the trigger flag that make has just set, so the padlock's collider stays
		// solid.
		make("Cadenas", scene, new Vector3(-1.5f, -4f, 0f), Vector3.one, typeof(BoxCollider), typeof(MeshRenderer), typeof(PadlockScript)).collider.isTrigger = false;
		GameObject key = make("Key", scene, new Vector3(-1.5f, -1.5f, 0f), Vector3.one, typeof(BoxCollider), typeof(MeshRenderer), typeof(KeyScript));
		key.collider.isTrigger = false;
		// At local zero under the key, the light sits on the key and moves with it.
		make("KeyLight", key.transform, Vector3.zero, Vector3.one, typeof(SphereCollider), typeof(ParticleEmitter), typeof(ChildrenKeyScript));
		BonusScript gift = make("Gift", scene, new Vector3(-1.5f, 0f, 0f), Vector3.one, typeof(SphereCollider), typeof(MeshRenderer), typeof(LensFlare), typeof(BonusScript)).GetComponent<BonusScript>();
		// The clips are named star1, star2 and star3; the i + 1 makes the names start at 1.
		gift.mStarSounds = new AudioClip[3];
		for(int i = 0; i < 3; i++)
			gift.mStarSounds[i] = new AudioClip { name = "star" + (i + 1) };
		// Local zero under Scene is world (1.5, 2.5, 0), because Scene has no parent and a scale
		// of one.
		make("Spike", scene, Vector3.zero, Vector3.one, typeof(BoxCollider), typeof(MeshRenderer), typeof(PicScript), typeof(AnimationHiddenScript));
		TranslationScript platform = make("Platform", scene, new Vector3(-4.5f, -6f, 0f), new Vector3(0.4f, 0.2f, 1f), typeof(BoxCollider), typeof(MeshRenderer), typeof(TranslationScript)).GetComponent<TranslationScript>();
		// The two bound markers sit 0.3 to each side of the platform's x of -4.5, at -4.8 and
		// -4.2.
		platform.MaxTranslation = make("MaxTranslation", scene, new Vector3(-4.8f, -6f, 0f), new Vector3(0.1f, 0.2f, 1f), typeof(BoxCollider));
		platform.MinTranslation = make("MinTranslation", scene, new Vector3(-4.2f, -6f, 0f), new Vector3(0.1f, 0.2f, 1f), typeof(BoxCollider));

		// thin in z, so that the small copies at z = -4 never reach them
		Transform limits = new GameObject("ScreenLimits").transform;
		// i = 0 and 1 give the left and right walls at x = -5 and 5, 0.2 by 10.4; i = 2 and 3 give
		// the bottom and top at y = -5 and 5, 10.4 by 0.2.
		for(int i = 0; i < 4; i++)
		{
			float side = i % 2 == 0 ? -5f : 5f;
			make("Limit" + i, limits, i < 2 ? new Vector3(side, 0f, 0f) : new Vector3(0f, side, 0f), i < 2 ? new Vector3(0.2f, 10.4f, 0.5f) : new Vector3(10.4f, 0.2f, 0.5f),
				typeof(BoxCollider), typeof(ScreenLimitsScript)).GetComponent<ScreenLimitsScript>().mForce = new Vector3(0f, 300f, 0f);
		}

		// The player has no parent, so it starts at world (0, 4, 0) and is not turned with Scene.
		GameObject player = make("Player", null, new Vector3(0f, 4f, 0f), Vector3.one, typeof(SphereCollider), typeof(Rigidbody), typeof(MeshRenderer), typeof(PlayerAniamtionScript), typeof(WakeMeUp));
		player.tag = "Player";
		player.collider.isTrigger = false;
		make("HelpsArrow", null, new Vector3(0f, -4f, 0f), Vector3.one, typeof(MeshRenderer), typeof(HelpScript));
		make("Gravity", null, Vector3.zero, Vector3.one, typeof(GravityManager));
		make("GameManager", null, Vector3.zero, Vector3.one, typeof(GameManager), typeof(GameGUIManager));
	}

	/// <summary>
	/// Creates the object, parents it, then sets its local position and scale and adds the
	/// components in the order given. A null parent leaves it at the root, where local position
	/// equals world position.
	/// </summary>
	private static GameObject make(string _name, Transform _parent, Vector3 _position, Vector3 _scale, params Type[] _components)
	{
		GameObject o = new GameObject(_name);
		// The parent is set before localPosition and localScale so that both are taken relative to
		// the parent.
		o.transform.parent = _parent;
		o.transform.localPosition = _position;
		o.transform.localScale = _scale;
		foreach(Type t in _components)
			o.AddComponent(t);
		// the scene's colliders are triggers, but for the padlock, the key and Santa
		if(o.collider)
			o.collider.isTrigger = true;
		return o;
	}
}
