// Stand-in for 2D Toolkit's sprites: sprite collections (names with sizes), sprites, sliced and
// clipped sprites. Nothing is drawn; a sprite keeps its object's Renderer bounds at its size.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteCollectionData : Object
{
	readonly List<string> names = new List<string>();
	readonly List<Vector2> sizes = new List<Vector2>();

	public tk2dSpriteCollectionData(string name) { this.name = name; }

	public void AddSprite(string spriteName, float width, float height)
	{
		names.Add(spriteName);
		sizes.Add(new Vector2(width, height));
	}

	internal int GetSpriteIdByName(string spriteName) { return names.IndexOf(spriteName); }
	internal string Name(int id) { return id >= 0 && id < names.Count ? names[id] : null; }
	internal Vector2 Size(int id) { return id >= 0 && id < sizes.Count ? sizes[id] : new Vector2(0, 0); }
}

[RequireComponent(typeof(Renderer))]
public class tk2dBaseSprite : MonoBehaviour
{
	[SerializeField] tk2dSpriteCollectionData collection;
	[SerializeField] int id;
	[SerializeField] Vector3 spriteScale = Vector3.one;
	[SerializeField] Color spriteColor = Color.white;
	[SerializeField] int sortingOrder;

	public tk2dSpriteCollectionData Collection { get { return collection; } set { collection = value; Resize(); } }
	public int spriteId { get { return id; } set { id = value; Resize(); } }
	public Vector3 scale { get { return spriteScale; } set { spriteScale = value; Resize(); } }
	public Color color { get { return spriteColor; } set { spriteColor = value; } }
	public int SortingOrder { get { return sortingOrder; } set { sortingOrder = value; } }
	internal string CurrentName { get { return collection == null ? null : collection.Name(id); } }

	/// <summary>Shows the named sprite of the collection; an unknown name is logged and changes nothing.</summary>
	public bool SetSprite(string spriteName)
	{
		int found = collection == null ? -1 : collection.GetSpriteIdByName(spriteName);
		if (found < 0)
		{
			Debug.Log("SetSprite: no sprite " + spriteName + " in " + (collection == null ? "no collection" : collection.name) + " for " + name);
			return false;
		}
		spriteId = found;
		return true;
	}

	void Resize()
	{
		Renderer r = GetComponent<Renderer>();
		if (r == null) return;
		Vector2 size = collection == null ? new Vector2(0, 0) : collection.Size(id);
		r.size = Vector3.Scale(new Vector3(size.x, size.y, 0), spriteScale);
	}
}

public class tk2dSprite : tk2dBaseSprite { }

/// <summary>
/// Real 2D Toolkit sliced sprites take their size from their dimensions and borders; this one has
/// neither, so its bounds are the collection size times scale, as for any other sprite.
/// </summary>
public class tk2dSlicedSprite : tk2dBaseSprite { }

public class tk2dClippedSprite : tk2dBaseSprite
{
	public Rect ClipRect = new Rect(0, 0, 1, 1);
}
