/*
 * Scrolls one tile of the slow background layer to the left and moves it back to the right once it
 * passes the camera's left edge, so two tiles per row form an endless strip. Start measures the
 * tile's width, fixes its speed and picks its first position from its sprite id; for ids 20 and 35
 * the object name also decides. Update then moves the tile each frame while the game is not paused
 * and applies the wrap rule. Camara.BGleft and MainGameControll.IsMainGamePause are the only
 * outside state read.
 */
using UnityEngine;

public class BG3Controll : MonoBehaviour {

    public float Speed;
    public tk2dSprite BackGroundSprite;
    public float Width;

	void Start () 
    {
        BackGroundSprite = GetComponent<tk2dSprite>();
        // Rendered width in world units; both the wrap threshold and the jump distance in Update
        // scale with it.
        Width = GetComponent<tk2dSprite>().renderer.bounds.size.x;
        // Set here, so any value given on the component is replaced; at 0.016 per frame this layer
        // moves 0.008 units per frame, a quarter of BGControll's layer.
        Speed = 0.5f; 
	
        //배경 초기 위치
        if (GetComponent<tk2dSprite>().spriteId == 2)
            transform.position = new Vector3(0, 2, 0);
        else if (GetComponent<tk2dSprite>().spriteId ==5)
            transform.position = new Vector3(13.6f, 2, 0);
        else if (GetComponent<tk2dSprite>().spriteId == 8 || GetComponent<tk2dSprite>().spriteId == 14)
            transform.position = new Vector3(0, 0, 0);
        else if (GetComponent<tk2dSprite>().spriteId == 11 || GetComponent<tk2dSprite>().spriteId == 17)
            transform.position = new Vector3(13.6f, 0, 0);
        else if (GetComponent<tk2dSprite>().spriteId == 20)
        {
            // Ids 20 and 35 are shared by both tiles of the pair, so the name tells the left tile
            // (x 0) from the right one (x 13.6); any other name keeps the position it already had.
            if (this.name == "BG2")
                transform.position = new Vector3(0, 0, 0);
            else if (this.name == "HBG2")
                transform.position = new Vector3(13.6f, 0, 0);
        }
        else if (GetComponent<tk2dSprite>().spriteId == 23)
            transform.position = new Vector3(0, 2, 0);
        else if (GetComponent<tk2dSprite>().spriteId == 26)
            transform.position = new Vector3(13.6f, 2, 0);
        else if (GetComponent<tk2dSprite>().spriteId == 29)
            transform.position = new Vector3(0, 1.3f, 0);
        else if (GetComponent<tk2dSprite>().spriteId == 32)
            transform.position = new Vector3(13.6f, 1.3f, 0);
        else if (GetComponent<tk2dSprite>().spriteId == 35)
        {
            if (this.name == "BG2")
                transform.position = new Vector3(0, 1.3f, 0);
            else if (this.name == "HBG2")
                transform.position = new Vector3(13.6f, 1.3f, 0);
        }	
	}

    void Update() 
    {
        // The step uses a fixed 0.016 rather than frame time, so speed per second follows the
        // frame rate.
        if (!MainGameControll.IsMainGamePause)
            transform.Translate(Vector3.left * Speed * 0.016f);

        // Wrap rule, the same in every branch except for y: once the tile's center is 0.4 beyond
        // half a width left of BGleft, it jumps to BGleft + 1.5 × Width − 0.9. With BGleft −6.8
        // and Width 13.6 it wraps at x ≤ −14.0 and lands at x 12.7. The sprite ids differ from
        // branch to branch, so at most one branch matches.
        if ((transform.position.x <= Camara.BGleft - Width/2-0.4f) && (GetComponent<tk2dSprite>().spriteId == 2 || GetComponent<tk2dSprite>().spriteId == 5))
        {
            transform.position = new Vector3(Camara.BGleft + Width + Width / 2 - 0.9f, 2, 0);
        }
        else if ((transform.position.x <= Camara.BGleft - Width / 2-0.4f) && (GetComponent<tk2dSprite>().spriteId == 8 || GetComponent<tk2dSprite>().spriteId == 11))
        {
            transform.position = new Vector3(Camara.BGleft + Width + Width / 2 - 0.9f, 0, 0);
        }
        else if ((transform.position.x <= Camara.BGleft - Width / 2-0.4f) && (GetComponent<tk2dSprite>().spriteId == 14 || GetComponent<tk2dSprite>().spriteId == 17))
        {
            transform.position = new Vector3(Camara.BGleft + Width + Width / 2 - 0.9f, 0, 0);
        }
        else if (transform.position.x <= Camara.BGleft - Width / 2-0.4f && GetComponent<tk2dSprite>().spriteId == 20)
        {
            transform.position = new Vector3(Camara.BGleft + Width + Width / 2-0.9f, 0, 0);
        }
        else if ((transform.position.x <= Camara.BGleft - Width / 2-0.4f) && (GetComponent<tk2dSprite>().spriteId == 23 || GetComponent<tk2dSprite>().spriteId == 26))
        {
            transform.position = new Vector3(Camara.BGleft + Width + Width / 2 - 0.9f, 2, 0);
        }
        else if ((transform.position.x <= Camara.BGleft - Width / 2-0.4) && (GetComponent<tk2dSprite>().spriteId == 29 || GetComponent<tk2dSprite>().spriteId == 32))
        {
            transform.position = new Vector3(Camara.BGleft + Width + Width / 2 - 0.9f, 1.3f, 0);
        }
        else if ((transform.position.x <= Camara.BGleft - Width / 2-0.4f) && GetComponent<tk2dSprite>().spriteId == 35)
        {
            transform.position = new Vector3(Camara.BGleft + Width + Width / 2 - 0.9f, 1.3f, 0);
        }
    }
}
