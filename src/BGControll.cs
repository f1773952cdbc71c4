/*
 * Runs the same scroll-and-wrap scheme as BG3Controll for the faster layer, whose tiles sit at z
 * −3 instead of 0. Start measures the tile, sets its speed and picks its first position from its
 * sprite id, with the object name settling ids 18 and 33. Update moves the tile left while the
 * game is not paused and sends it back to the right past Camara.BGleft. The rows differ only in y
 * and, for ids 27, 30 and 33, in the wrap numbers.
 */
using UnityEngine;

public class BGControll : MonoBehaviour {

    public float Speed;
    public tk2dSprite BackGroundSprite;
    public float Width;

	void Start () 
    {
        BackGroundSprite = GetComponent<tk2dSprite>();
        // Width from the renderer bounds drives both the wrap threshold and the jump in Update.
        Width = GetComponent<tk2dSprite>().renderer.bounds.size.x;
        // 2 × 0.016 gives 0.032 units per frame, four times the layer in BG3Controll, which sets
        // the speed gap between the two layers.
        Speed = 2; 
	
        //배경 초기 위치
        //전경
        if (GetComponent<tk2dSprite>().spriteId == 0)
            transform.position = new Vector3(0,-0.8f,-3);
        else if (GetComponent<tk2dSprite>().spriteId == 3)
            transform.position = new Vector3(13.6f, -0.8f, -3);
        else if (GetComponent<tk2dSprite>().spriteId == 6)
            transform.position = new Vector3(0, -1.9f, -3);
        else if (GetComponent<tk2dSprite>().spriteId == 9)
            transform.position = new Vector3(13.6f, -1.9f, -3);
        else if (GetComponent<tk2dSprite>().spriteId == 12)
            transform.position = new Vector3(0, -2.8f, -3);
        else if (GetComponent<tk2dSprite>().spriteId == 15)
            transform.position = new Vector3(13.6f, -2.8f, -3);
        else if (GetComponent<tk2dSprite>().spriteId == 18)
        {
            // Ids 18 and 33 are used by both tiles, so "BG" goes to x 0 and "HBG" to x 13.6; other
            // names keep their current position.
            if (this.name == "BG")
                transform.position = new Vector3(0, -2.5f, -3);
            else if (this.name == "HBG")
                transform.position = new Vector3(13.6f, -2.5f, -3);
        }
        else if (GetComponent<tk2dSprite>().spriteId == 21)
            transform.position = new Vector3(0, -2.5f, -3);
        else if (GetComponent<tk2dSprite>().spriteId == 24)
            transform.position = new Vector3(13.6f, -2.5f, -3);
        else if (GetComponent<tk2dSprite>().spriteId == 27)
            transform.position = new Vector3(0, -2.8f, -3);
        else if (GetComponent<tk2dSprite>().spriteId == 30)
            transform.position = new Vector3(13.6f, -2.8f, -3);
        else if (GetComponent<tk2dSprite>().spriteId == 33)
        {
            if (this.name == "BG")
                transform.position = new Vector3(0, -2.8f, -3);
            else if (this.name == "HBG")
                transform.position = new Vector3(13.6f, -2.8f, -3);
        }	
	}

    void Update() 
    {
        // The per-frame step is not scaled by frame time, so scrolling slows when the frame rate
        // drops.
        if (!MainGameControll.IsMainGamePause)
            transform.Translate(Vector3.left * Speed * 0.016f);

        // Once x ≤ BGleft − Width/2 − 0.4 the tile jumps to BGleft + 1.5 × Width − 0.9; with
        // BGleft −6.8 and Width 13.6 that is a wrap at −14.0 and a landing at 12.7, at this row's
        // y.
        if ((transform.position.x <= Camara.BGleft - Width/2-0.4f) && (GetComponent<tk2dSprite>().spriteId == 0 || GetComponent<tk2dSprite>().spriteId == 3))
        {
            transform.position = new Vector3(Camara.BGleft + Width + Width / 2-0.9f, -0.8f, -3);
        }
        else if ((transform.position.x <= Camara.BGleft - Width / 2-0.4f) && (GetComponent<tk2dSprite>().spriteId == 6 || GetComponent<tk2dSprite>().spriteId == 9))
        {
            transform.position = new Vector3(Camara.BGleft + Width + Width / 2-0.9f, -1.9f, -3);
        }
        else if ((transform.position.x <= Camara.BGleft - Width / 2-0.4f )&& (GetComponent<tk2dSprite>().spriteId == 12 || GetComponent<tk2dSprite>().spriteId == 15))
        {
            transform.position = new Vector3(Camara.BGleft + Width + Width / 2-0.9f, -2.8f, -3);
        }
        else if (transform.position.x <= Camara.BGleft - Width / 2-0.4f && GetComponent<tk2dSprite>().spriteId == 18)
        {
            transform.position = new Vector3(Camara.BGleft + Width + Width / 2 - 0.9f, -2.5f, -3);
        }
        else if ((transform.position.x <= Camara.BGleft - Width / 2-0.4f) && (GetComponent<tk2dSprite>().spriteId == 21 || GetComponent<tk2dSprite>().spriteId == 24))
        {
            transform.position = new Vector3(Camara.BGleft + Width + Width / 2 - 0.9f, -2.5f, -3);
        }
        else if ((transform.position.x <= Camara.BGleft - Width / 2) && (GetComponent<tk2dSprite>().spriteId == 27 || GetComponent<tk2dSprite>().spriteId == 30))
        {
            // For ids 27 and 30 the threshold has no −0.4 and the offset is −0.1, so with the same
            // numbers the tile wraps at x ≤ −13.6 and lands at 13.5, 0.8 further right than the
            // other rows.
            transform.position = new Vector3(Camara.BGleft + Width + Width / 2 - 0.1f, -2.8f, -3);
        }
        else if ((transform.position.x <Camara.BGleft - Width / 2-0.4f) && GetComponent<tk2dSprite>().spriteId == 33)
        {
            // Id 33 uses a strict less-than, so a tile sitting exactly on the threshold waits one
            // more frame before wrapping.
            transform.position = new Vector3(Camara.BGleft + Width + Width / 2 - 0.9f, -2.8f, -3);
        }
    }
}
