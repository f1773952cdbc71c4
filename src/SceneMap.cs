/*
 * Builds the stage map: two pages of five stage buttons each, the page buttons, a hidden stage
 * card showing sprites from the boss collections, and the links to the backgrounds, the other
 * screens and the sounds.
 */
using UnityEngine;

public static partial class Scene
{
	static void MapScreen (MapSceneControll map, GameObject start, GameObject property, tk2dSprite[] backgrounds)
	{
		GameObject root = map.gameObject;
		map.Map1 = Sprite (root, "Map1", 0, 0, 9.6f, 6.4f);
		map.Map2 = Hide (Sprite (root, "Map2", 0, 0, 9.6f, 6.4f));
		// The five positions repeat on each page: stage i uses slot i % 5, on Map1 when i is below
		// 5 and on Map2 otherwise, so stage 7 sits at x 0, y -0.4 on the second page.
		float[] x = { -3.4f, -1.7f, 0, 1.7f, 3.4f };
		float[] y = { -0.6f, 0.9f, -0.4f, 1.1f, -0.2f };
		map.Pass = new tk2dUIItem[10];
		for (int i = 0; i < 10; i++)
		{
			GameObject page = (i < 5 ? map.Map1 : map.Map2).gameObject;
			map.Pass[i] = Button (page, "Pass" + i, x[i % 5], y[i % 5], 1.2f, 0.9f);
			Sprite<tk2dSlicedSprite> (map.Pass[i].gameObject, "map", 0, 0, 1.2f, 0.9f);
		}
		map.PreviousPage = Button (root, "PreviousPage", -3.8f, -2.8f);
		map.NextPage = Button (root, "NextPage", 3.8f, -2.8f);
		map.Continue = Button (root, "Continue", 0, -2.8f);
		map.Return = Button (root, "Return", -3.8f, 2.8f);

		// The stage card opens beside the card picture, which flies to x -2.7.
		map.BlackBG = Hide (Sprite (root, "BlackBG", 2, 0, 5.2f, 5.6f));
		GameObject card = map.BlackBG.gameObject;
		map.Boss = Sprite (card, "Boss", 0, 1.4f, bosses, "怪物1");
		map.Font = Sprite (card, "Font", -0.2f, -0.2f, bosses, "字体1.1");
		map.Title = Sprite (card, "Title", -1.5f, 0.3f, bosses, "字体1");
		map.StartButton = Button (card, "StartButton", 0, -2.2f);
		map.Tip = Sprite (card, "Tip", 0, -2.2f, 2.4f, 0.6f);
		map.Close = Button (card, "Close", 2.2f, 2.4f, 0.5f, 0.5f);

		map.Collection = bosses;
		map.Collection3 = bosses3;
		// The six backgrounds are taken by index in the order Backgrounds returns them.
		map.BG = backgrounds[0];
		map.BG1 = backgrounds[1];
		map.BG2 = backgrounds[2];
		map.HBG = backgrounds[3];
		map.HBG1 = backgrounds[4];
		map.HBG2 = backgrounds[5];
		map.StartScene = start;
		map.PropertyScene = property;
		map.MapBackMusic = Sound ("MapBackMusic");
		map.ClickMusic = Sound ("ClickMusic");
	}
}
