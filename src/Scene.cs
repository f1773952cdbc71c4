/*
 * Builds the whole object tree in code. Build first refills the static shared data: the UI sprite
 * collection, the boss and bullet collections, the animation library and the sound cache. It then
 * creates the camera, the screen roots and the purchase receiver, and gives each screen builder
 * the other roots it links to. The helpers below all read that static state, so they work only
 * after Build has reset it. Build ends by setting the links that need objects from several
 * screens.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The level "scene": stands in for the Unity scene the scripts were made with. Build creates every
/// object, component, pool template and placeholder asset the scripts use, and sets the fields,
/// names, tags, positions, active states and click wiring that the scene held.
/// </summary>
public static partial class Scene
{
	/// <summary>
	/// uiCount is the id the next sized sprite receives; it rises by one with each entry added to
	/// ui.
	/// </summary>
	static tk2dSpriteCollectionData ui;
	static int uiCount;
	static tk2dSpriteCollectionData bosses, bosses3, bulets;
	static tk2dSpriteAnimation clips;
	static Dictionary<string, AudioClip> sounds;

	public static void Build ()
	{
		ui = new tk2dSpriteCollectionData ("UI");
		uiCount = 0;
		// Bosses 1 to 5 go in one collection and 6 to 8 in another; each number adds three
		// entries, so these hold 15 and 9 sprites.
		bosses = Bosses ("Collection", 1, 5);
		bosses3 = Bosses ("Collection3", 6, 8);
		bulets = Collection ("Bulet", 0.2f, 0.3f, "子弹", "黄光", "HighBulet");
		// The clip library is filled before any screen is built, because Animator looks up default
		// clips by name in it.
		clips = new tk2dSpriteAnimation ("Animations");
		clips.AddClip ("PlaneBom", 0.5f, false);
		clips.AddClip ("BuletBom", 0.5f, false);
		clips.AddClip ("Florr", 0.5f, false);
		clips.AddClip ("BossBom", 1f, false);
		clips.AddClip ("Guided1", 0.5f, true);
		clips.AddClip ("MiddleTank", 0.5f, true);
		clips.AddClip ("Lasser", 0.5f, true);
		// Sound fills this cache on first use, so every field given the same name, such as each
		// ClickMusic, shares one clip object.
		sounds = new Dictionary<string, AudioClip> ();

		Camara camara = CameraRig ();
		// The game controller, start screen and purchase receiver stay active; the four screens
		// made by Root, and the backgrounds, begin inactive.
		GameControll game = new GameObject ("GameControll").AddComponent<GameControll> ();
		StartSceneControll start = new GameObject ("StartScene").AddComponent<StartSceneControll> ();
		start.gameObject.AddComponent<TimeManager> ();
		MapSceneControll map = Root<MapSceneControll> ("MapScene");
		PropertySceneControll property = Root<PropertySceneControll> ("PropertyScene");
		MainGameControll mainGame = Root<MainGameControll> ("MainGame");
		GameOverControll gameOver = Root<GameOverControll> ("GameOver");
		tk2dSprite[] backgrounds = Backgrounds ();
		PurchaseControll purchase = new GameObject ("Purchase").AddComponent<PurchaseControll> ();

		// PropertyScreen returns the reward panel needed by the purchase receiver, and
		// GameOverScreen returns the win panel that BattleScreen hands to the boss, so both run
		// before their results are used.
		StartScreen (start, map.gameObject, mainGame.gameObject);
		MapScreen (map, start.gameObject, property.gameObject, backgrounds);
		ReWardControll reward = PropertyScreen (property, map.gameObject, mainGame.gameObject, backgrounds);
		tk2dSprite won = GameOverScreen (gameOver, start.gameObject, map.gameObject, mainGame.gameObject);
		BattleScreen (mainGame, game, gameOver, won, property.gameObject, camara);

		game.MapScene = map.gameObject;
		game.StartScene = start.gameObject;

		purchase.GameOver = gameOver;
		purchase.MainGame = mainGame;
		purchase.PropertyScene = property;
		purchase.ReWard = reward;
	}

	static Camara CameraRig ()
	{
		GameObject g = new GameObject ("Main Camera");
		g.tag = "MainCamera";
		// The camera stands at z -10; the anchors sit at the corners and centre of a 9.6 by 6.4
		// area, the size the full-screen sprites use.
		g.transform.position = new Vector3 (0, 0, -10);
		g.AddComponent<Camera> ();
		Camara camara = g.AddComponent<Camara> ();
		camara.lowleft = Child (g, "lowleft", -4.8f, -3.2f).AddComponent<tk2dCameraAnchor> ();
		camara.center = Child (g, "center", 0, 0).AddComponent<tk2dCameraAnchor> ();
		camara.upright = Child (g, "upright", 4.8f, 3.2f).AddComponent<tk2dCameraAnchor> ();
		return camara;
	}

	static T Root<T> (string name) where T : Component
	{
		GameObject g = new GameObject (name);
		// The object is deactivated before its script is added, so the screen starts inactive with
		// its script already attached.
		g.SetActive (false);
		return g.AddComponent<T> ();
	}

	static GameObject Child (GameObject parent, string name, float x, float y)
	{
		GameObject g = new GameObject (name);
		g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3 (x, y, 0);
		return g;
	}

	static T Hide<T> (T part) where T : Component
	{
		part.gameObject.SetActive (false);
		return part;
	}

	static GameObject Hide (GameObject part)
	{
		part.SetActive (false);
		return part;
	}

	/// <summary>A sprite with its own entry, named after the object, in the shared UI collection.</summary>
	static tk2dSprite Sprite (GameObject parent, string name, float x, float y, float width, float height)
	{
		return Sprite<tk2dSprite> (parent, name, x, y, width, height);
	}

	static T Sprite<T> (GameObject parent, string name, float x, float y, float width, float height) where T : tk2dBaseSprite
	{
		T sprite = Child (parent, name, x, y).AddComponent<T> ();
		// Each call adds a new entry named after the object, so two sprites with one name still
		// get separate entries and ids.
		ui.AddSprite (name, width, height);
		sprite.Collection = ui;
		sprite.spriteId = uiCount++;
		return sprite;
	}

	/// <summary>A sprite showing a named sprite of a collection the scripts switch by name.</summary>
	static tk2dSprite Sprite (GameObject parent, string name, float x, float y, tk2dSpriteCollectionData collection, string sprite)
	{
		return Sprite<tk2dSprite> (parent, name, x, y, collection, sprite);
	}

	static T Sprite<T> (GameObject parent, string name, float x, float y, tk2dSpriteCollectionData collection, string sprite) where T : tk2dBaseSprite
	{
		// No entry is added here: the named sprite must already be in the given collection.
		T part = Child (parent, name, x, y).AddComponent<T> ();
		part.Collection = collection;
		part.SetSprite (sprite);
		return part;
	}

	static tk2dUIItem Button (GameObject parent, string name, float x, float y)
	{
		return Button (parent, name, x, y, 1.6f, 0.6f);
	}

	static tk2dUIItem Button (GameObject parent, string name, float x, float y, float width, float height)
	{
		GameObject g = Sprite (parent, name, x, y, width, height).gameObject;
		g.AddComponent<BoxCollider> ();
		return g.AddComponent<tk2dUIItem> ();
	}

	/// <summary>The inspector wiring of a handler that the script never subscribes itself.</summary>
	static tk2dUIItem Wire (tk2dUIItem item, MonoBehaviour script, string method)
	{
		// Clicks are sent by method name to the script's object, so the string must name a method
		// on that object.
		item.sendMessageTarget = script.gameObject;
		item.SendMessageOnClickMethodName = method;
		return item;
	}

	static tk2dTextMesh Text (GameObject parent, string name, float x, float y, string text)
	{
		tk2dTextMesh mesh = Child (parent, name, x, y).AddComponent<tk2dTextMesh> ();
		mesh.text = text;
		return mesh;
	}

	static tk2dStaticSpriteBatcher Batcher (GameObject parent, string name, float x, float y)
	{
		return Child (parent, name, x, y).AddComponent<tk2dStaticSpriteBatcher> ();
	}

	static tk2dSpriteAnimator Animator (Component part, string defaultClip)
	{
		tk2dSpriteAnimator animator = part.gameObject.AddComponent<tk2dSpriteAnimator> ();
		animator.Library = clips;
		// A null name leaves the default clip unset, which the boss blasts use.
		if (defaultClip != null)
			animator.DefaultClipId = clips.GetClipIdByName (defaultClip);
		return animator;
	}

	static AudioClip Sound (string name)
	{
		AudioClip clip;
		if (!sounds.TryGetValue (name, out clip))
			sounds[name] = clip = new AudioClip (name);
		return clip;
	}

	static tk2dSpriteCollectionData Collection (string name, float width, float height, params string[] sprites)
	{
		tk2dSpriteCollectionData collection = new tk2dSpriteCollectionData (name);
		foreach (string sprite in sprites)
			collection.AddSprite (sprite, width, height);
		return collection;
	}

	/// <summary>The boss skins with the card title and text of their stages, as the map card and the boss switch them.</summary>
	static tk2dSpriteCollectionData Bosses (string name, int first, int last)
	{
		tk2dSpriteCollectionData collection = new tk2dSpriteCollectionData (name);
		// For 6 to 8 this adds three entries per number, nine in all; a stage's title and text are
		// named by appending the number, and the number plus .1, to their prefixes.
		for (int i = first; i <= last; i++)
		{
			collection.AddSprite ("怪物" + i, 3, 2);
			collection.AddSprite ("字体" + i, 2, 0.5f);
			collection.AddSprite ("字体" + i + ".1", 3, 1.2f);
		}
		return collection;
	}
}
