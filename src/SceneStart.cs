/*
 * Builds the start screen under the StartSceneControll's own game object and hands each piece back
 * to that controller through its fields: a background, a menu of five buttons stacked 0.8 apart,
 * help, settings and about panels that each get a return button at (3, -2.2), an award panel with
 * its mark and confirm button, the map and main-game objects passed in, and two sounds.
 */
using UnityEngine;

public static partial class Scene
{
	static void StartScreen (StartSceneControll start, GameObject map, GameObject mainGame)
	{
		GameObject root = start.gameObject;
		start.StartBG = Sprite (root, "StartBG", 0, 0, 9.6f, 6.4f);

		// The menu waits below the screen until the sign-in check lifts it to y 0.
		GameObject menu = Child (root, "Bgameobject", 0, -6.4f);
		start.Bgameobject = menu;
		start.StartButton = Button (menu, "StartButton", 0, 0.6f);
		start.Help = Button (menu, "Help", 0, -0.2f);
		start.Set = Button (menu, "Set", 0, -1);
		start.About = Button (menu, "About", 0, -1.8f);
		start.Quit = Button (menu, "Quit", 0, -2.6f);

		start.HelpBG = Hide (Sprite (root, "HelpBG", 0, 0, 8, 5.6f));
		start.HelpBGReturn = Button (start.HelpBG.gameObject, "HelpBGReturn", 3, -2.2f);

		start.SetBG = Hide (Sprite (root, "SetBG", 0, 0, 8, 5.6f));
		start.SetBGReturn = Button (start.SetBG.gameObject, "SetBGReturn", 3, -2.2f);
		start.TurnOn = Button (start.SetBG.gameObject, "TurnOn", -1.2f, 0);
		// Each mark is parented to its on or off button and kept in no field, so the controller
		// reaches it only through that button.
		Sprite<tk2dSlicedSprite> (start.TurnOn.gameObject, "TurnOnMark", 0, 0, 0.5f, 0.5f);
		start.TurnOff = Button (start.SetBG.gameObject, "TurnOff", 1.2f, 0);
		Sprite<tk2dSlicedSprite> (start.TurnOff.gameObject, "TurnOffMark", 0, 0, 0.5f, 0.5f);

		start.AboutBG = Hide (Sprite (root, "AboutBG", 0, 0, 8, 5.6f));
		start.AboutBGReturn = Button (start.AboutBG.gameObject, "AboutBGReturn", 3, -2.2f);

		start.Award = Hide (Sprite (root, "Award", 0, 0, 9, 4));
		start.gouxuan = Sprite (start.Award.gameObject, "gouxuan", 3.6f, 0.4f, 0.5f, 0.5f);
		start.Sure = Button (start.Award.gameObject, "Sure", 0, -1.4f);

		// The map and main-game objects are only stored here; this method builds neither.
		start.MainGame = mainGame;
		start.MapScene = map;
		start.StartBackMusic = Sound ("StartBackMusic");
		start.ClickMusic = Sound ("ClickMusic");
	}
}
