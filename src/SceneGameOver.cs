/*
 * Builds the game-over screen's win panel under the screen root: a full-screen backdrop holding
 * the gift panel with its close and wired get buttons and the hidden mission panel; it then gives
 * the screen its other roots and sounds.
 */
using UnityEngine;

public static partial class Scene
{
	/// <summary>The game-over screen's win panel (its defeat panel belongs to the tanks); returns the panel.</summary>
	static tk2dSprite GameOverScreen (GameOverControll over, GameObject start, GameObject map, GameObject mainGame)
	{
		// The backdrop is returned rather than stored, because only the boss receives it.
		tk2dSprite won = Hide (Sprite (over.gameObject, "BlackSprite", 0, 0, 9.6f, 6.4f));
		over.Liwu = Sprite (won.gameObject, "Liwu", 0, 0, 6, 3.6f);
		over.Close = Button (over.Liwu.gameObject, "Close", 2.7f, 1.5f, 0.5f, 0.5f);
		over.Get = Wire (Button (over.Liwu.gameObject, "Get", 0, -1.2f), over, "Get_Click");
		over.Mission = Hide (Sprite (won.gameObject, "Mission", 0, 0, 6, 3.6f));
		over.MissionText = Text (over.Mission.gameObject, "MissionText", 0, 0.4f, "");
		over.Continue = Hide (Button (over.Mission.gameObject, "Continue", 0, -1.2f));

		over.StartScene = start;
		over.MapScene = map;
		over.MainGame = mainGame;
		over.WinGameOverMusic = Sound ("WinGameOverMusic");
		over.LossGameOverMusic = Sound ("LossGameOverMusic");
		over.ClickMusic = Sound ("ClickMusic");
		return won;
	}
}
